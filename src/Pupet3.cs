/*
 * Drives a puppet skill object that can swallow an opposing character and later release it.
 * CatchEnemy takes the first opposing character on the ray, freezes its body, moves it to
 * catchTransform, stuns it and shrinks it to 0.1 scale; CastAttack then damages only that caught
 * character. ChangeToFinish picks finishAttack or finishNormal by whether something was caught.
 * GenEnemy restores the caught character's body and scale, turns it, hits it hard and plays its
 * Die animation. StartToFallDown lets the puppet itself drop under physics.
 */
using UnityEngine;

public class Pupet3 : SkillObjectOnePiece
{
       public string finishAttack;
       public string finishNormal;
    public string loopName;
    public bool isMoving;
    private Animator animator;


    public float deltaXToFinishPlayer;

    public bool isCatchEnemy;

    public PlayerController enemy;

    public Transform catchTransform;


    public float origionalScaleX;
    public float origionalScaleY;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // Keeps the puppet from spinning once StartToFallDown makes its body dynamic.
        GetComponent<Rigidbody2D>().freezeRotation = true;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(rayOrighinal.position, Vector2.right * (IsFaceRight() ? Vector2.right : Vector2.left) * rayLength, Color.green);
        if (isMoving)
        {
            transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
        }

        // Pressing T at any time also calls CatchEnemy.
        if (Input.GetKeyDown(KeyCode.T))
        {
            CatchEnemy();
        }
    }


    public void CatchEnemy()
    {
        PlayerController playerController = CatchFirstEnemy();
        // Once something is caught, further calls do nothing.
        if (playerController!=null && !isCatchEnemy)
        {
            // An enemy already stored, for example by StunEnemy, is kept over the one just found.
            if (enemy == null)
            {
                this.enemy = playerController;
            }
            isCatchEnemy = true;
            // Static keeps physics from moving the caught character away from catchTransform.
            enemy.rig2d.bodyType = RigidbodyType2D.Static;
            this.enemy.transform.position = catchTransform.position;
            enemy.GetStunForever(0f);
            
            // The scale must be saved before shrinking, or GenEnemy would restore 0.1.
            origionalScaleX =  this.enemy.transform.localScale.x;
            origionalScaleY =  this.enemy.transform.localScale.y;
            this.enemy.transform.localScale = new Vector2(0.1f,0.1f);
        }
    }

    public void StartToFallDown()
    {
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    public void ChangeToLoop()
    {
        animator.Play(loopName);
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

    public PlayerController CatchFirstEnemy()
    {
        hits = Physics2D.RaycastAll(rayOrighinal.position, IsFaceRight() ? Vector2.right : Vector2.left , rayLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy == null)
            {
                continue;
            }

            // Same test as IsHitEnemy, but returns the character rather than true.
            if (enemy.currentTypeObject != skillType)
            {
                return enemy;
            }
        }

        return null;
    }

    public void ChangeToFinish()
    {
        if (isCatchEnemy)
        {
            animator.Play(finishAttack);
        }
        else
        {
            animator.Play(finishNormal);
        }
    }

    public void GenEnemy()
    {
        if (isCatchEnemy)
        {
            enemy.rig2d.bodyType = RigidbodyType2D.Dynamic;
            enemy.transform.localScale = new Vector2(origionalScaleX,origionalScaleY);
            enemy.rig2d.bodyType = RigidbodyType2D.Dynamic;
            if (GetIntDirection()==1)
            {
                enemy.ForceChangeDirection("left");
            }
            else
            {
                enemy.ForceChangeDirection("right");
            }
            
            // Health at or below zero is raised to 1 before the strong hit.
            if (enemy.health<=0)
            {
                enemy.health = 1;
            }

            enemy.GetStrongAttack(damage);
            // The Die animation plays whatever health remains after the hit.
            enemy.animator.Play("Die");
        }
    }
    
    public override void CastAttack(int isStrongAtk)
    {
        if (isCatchEnemy)
        {
            if ( IsFaceRight())
            {
                enemy.ChangeDirection("left");
            }
            else
            {
                enemy.ChangeDirection("right");
            }

            if (isStrongAtk==0)
            {
                enemy.GetLightAttack(damage);
            }
            else
            {
                enemy.GetStrongAttack(damage);
            }
           
            OnePieceSoundManager.Instance.MakeNormalHitSound();
            SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
        }
    }
    
    public void StunEnemy()
    {
        // Overwrites the stored enemy, and stores null when no one is in range.
        enemy = CatchFirstEnemy();
        if (enemy !=null)
        {
            enemy.GetLightAttack(damage);
        }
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
}
