/*
 * Drives a thrown sword skill object built on SkillObjectOnePiece. While isMoving it travels along
 * its local x axis at moveSpeedX. When its trigger touches a character that IsEnemy accepts, it
 * stops, hits that character light or strong by isLightSkill, plays atkName and jumps beside the
 * target. CastAttack is a separate ray attack against every opposing character in front of the
 * sword.
 */
using UnityEngine;

public class OrochimaruSword : SkillObjectOnePiece
{
    private Animator animator;
    public string atkName;
    public bool isMoving;
    public float atkDamage;
    public float deltaX;
    
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            transform.Translate(new Vector2(moveSpeedX*Time.deltaTime, 0));
        }
    }

    void ChangeToAtk()
    {
        animator.Play(atkName);

    }
    public override void CastAttack(int isStrongAtk)
    {
        // Enemies are those whose side differs from skillType, this object's own side.
        hits = Physics2D.RaycastAll(rayOrighinal.position, IsFaceRight() ? Vector2.right : Vector2.left , rayLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy == null)
            {
                continue;
            }

            if (enemy.currentTypeObject != skillType )
            {
                if (IsFaceRight())
                {
                    enemy.ChangeDirection("left");
                }
                else
                {
                    enemy.ChangeDirection("right");
                }
                SpecialEffectsHelper.Instance.GenRandomSkillEffect(raycast.collider.gameObject);
                if (isStrongAtk==0)
                {
                    enemy.GetLightAttack(damage);
                }
                else
                {
                    enemy.GetStrongAttack(damage);
                }

                // Plays once for each enemy hit, not once per call.
                OnePieceSoundManager.Instance.MakeSwordSound();
            }
        }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (IsEnemy(other))
        {
            // Stopping first keeps Update from carrying the sword past the target after the snap
            // below.
            isMoving = false;
            OnePieceSoundManager.Instance.MakeNormalHitSound();
           
             PlayerController enemy = other.GetComponent<PlayerController>();
            if (IsFaceRight())
            {
                enemy.ChangeDirection("left");
            }
            else
            {
                enemy.ChangeDirection("right");
            }
            if (isLightSkill)
            {
                enemy.GetLightAttack(damage);
            }
            else
            {
                enemy.GetStrongAttack(damage);
            }
            SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
            ChangeToAtk();
            // Only x changes: with the target at x 3 and deltaX -0.5, the sword lands at 2.5 at
            // its own height. deltaX is not flipped by facing.
            transform.position = new Vector2(other.gameObject.transform.position.x + deltaX, transform.position.y);
        }
    }
}
