/*
 * Drives a puppet skill object that goes out, may attack, and returns to its owner. Start sets
 * moveSpeedX to moveAttackSpeed, and Update moves the puppet and tracks the distance travelled. It
 * turns the puppet back with ChangeToFinish at maxMoveLength, stops it for attackName when an
 * opposing character is on the ray on the way out, calls PlayerFinish once near home, and removes
 * it at zero. parentObject must be set through SetParentObject before PlayerFinish runs.
 */
using UnityEngine;

public class Pupet1 : SkillObjectOnePiece
{
       public float moveAttackSpeed;
    public float moveFinishSpeed;
    public float maxMoveLength;
    public float currentMoveLength;
    public string attackName;
    public string finishName;
    public bool isMoving;
    private Animator animator;


    public float deltaXToFinishPlayer;

    public PlayerController parentObject;
    private bool hasFinishPlayer;
    
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        moveSpeedX = moveAttackSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(rayOrighinal.position, Vector2.right * (IsFaceRight() ? Vector2.right : Vector2.left) * rayLength, Color.green);
        if (isMoving)
        {
            transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
            // Signed, so the return leg counts down toward 0.
            currentMoveLength += moveSpeedX * Time.deltaTime;
            // Return and removal need a negative moveFinishSpeed. With maxMoveLength 5 and
            // deltaXToFinishPlayer 1, the puppet turns at 5, calls PlayerFinish once at 1 or
            // less, and is removed at 0.
            if (currentMoveLength >= maxMoveLength && moveSpeedX>0)
            {
                ChangeToFinish();
            }

            // Also tested in the same frame as a turn; once ChangeToFinish makes the speed
            // negative, the attack is skipped.
            if (IsHitEnemy() && moveSpeedX>0)
            {
                ChangeToAttack();
            }

            if (currentMoveLength<=deltaXToFinishPlayer && moveSpeedX<0 && !hasFinishPlayer)
            {
                PlayerFinish();
            }

            if (currentMoveLength<=0 && moveSpeedX<0)
            {
                Remove();
            }
           
        }
    }

    public bool IsHitEnemy()
    {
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
                return true;
            }
        }

        return false;
    }

    public void ChangeToAttack()
    {
        // Update skips all movement and distance checks from here until ChangeToFinish sets
        // isMoving again.
        isMoving = false;
        moveSpeedX = 0;

        animator.Play(attackName);
    }

    public void ChangeToFinish()
    {
        moveSpeedX = moveFinishSpeed;
        animator.Play(finishName);
        isMoving = true;
    }

    public void PlayerFinish()
    {
        hasFinishPlayer = true;
        // Starts the coroutine by name, so PlayerController must have a method called
        // ReturnIdleAfterUseSkill.
        parentObject.StartCoroutine("ReturnIdleAfterUseSkill");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
    }

    private void OnTriggerStay2D(Collider2D other)
    {

    }

    private void OnBecameInvisible()
    {
        
    }


    public void SetParentObject(PlayerController parent)
    {
        parentObject = parent;
    }
}
