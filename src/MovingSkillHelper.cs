/*
 * Runs a slow-motion dash attack. StartMoveSkill slows the whole game through Time.timeScale and
 * puts this character's Animator on unscaled time, and ChangeToRun starts the dash. Update then
 * moves the character at real-time speed until maxTimeRunning passes, the screen edge is reached,
 * or an opposing character comes within attackLength. CastSkillAttack hits every opposing
 * character in view, and it is the only code here that sets Time.timeScale back to 1 and the
 * Animator back to normal. SetSockable and SetUnshockable switch playerController.unShockable off
 * and on.
 */
using UnityEngine;

public class MovingSkillHelper : MonoBehaviour
{
    public string movingState;
    public string finishState;
    public bool isMoving;
    public float attackDamage;
    public float attackLength;
    public float moveSpeed;
    public float maxMoveSpeed;
    public float slowMoveSpeed;

    public PlayerController playerController;
    private RaycastHit2D[] hits;
    public float currentTimeRunning;
    public float maxTimeRunning;
    public float timeScaleSlow;
    
    // Update is called once per frame
    void Update()
    {
        // Runs every frame, whether or not the dash is active.
        playerController.DrawRayView(attackLength);
        if (isMoving)
        {
            // Dividing by timeScaleSlow undoes the global slow-down for this character. With
            // timeScaleSlow 0.25, a real frame of 0.016 s gives a deltaTime of 0.004, and
            // 0.004/0.25 = 0.016. Once CastSkillAttack restores normal time it divides by 1.
            // timeScaleSlow must not be zero.
            transform.Translate(new Vector2(moveSpeed*Time.deltaTime/Mathf.Max(Time.timeScale, timeScaleSlow),0));

            // maxTimeRunning is therefore measured in real seconds.
            currentTimeRunning += Time.deltaTime/Mathf.Max(Time.timeScale, timeScaleSlow);
            // Reaching the time limit or the screen edge plays finishState and ends movement.
            if (currentTimeRunning>=maxTimeRunning || playerController.HasTouchEdgeScreen())
            {
                playerController.animator.Play(finishState);
                isMoving = false;
            }
            else
            {
                // This ray starts at the collider's center, not at a separate origin, and follows
                // the facing direction.
                hits = Physics2D.RaycastAll(playerController.box2D.bounds.center, playerController.GetIntDirection() == 1 ? Vector2.right : Vector2.left, attackLength);
                foreach (RaycastHit2D raycast in hits)
                {
                    PlayerController enemy =  raycast.collider.gameObject.GetComponent<PlayerController>();
                    if (enemy==null)
                    {
                        continue;
                    }

                    // Only characters of another side end the dash; same-side characters are
                    // passed through.
                    if (enemy.currentTypeObject != playerController.currentTypeObject)
                    {
                        playerController.animator.Play(finishState);
                        playerController.ChangeToNormalLayer();
                        // isMoving stays true, so the character keeps sliding at slowMoveSpeed
                        // until the timer, the screen edge or StopMoveSkill stops it.
                        moveSpeed = slowMoveSpeed;
                        break;
                    }
                }
            }
        }
    }

    public void StartMoveSkill()
    {
        currentTimeRunning = 0;

        // This slows every object that uses scaled time, not only this character.
        Time.timeScale = timeScaleSlow;
        moveSpeed = maxMoveSpeed;
        playerController.animator.updateMode = AnimatorUpdateMode.UnscaledTime;
    }

    public void CastSkillAttack(int type)
    {
        hits = playerController.CastView(attackLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy =  raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy==null)
            {
                continue;
            }

            if (enemy.currentTypeObject != playerController.currentTypeObject)
            {
                SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                if (playerController.GetIntDirection() == 1)
                {
                    enemy.ChangeDirection("left");
                }
                else
                {
                    enemy.ChangeDirection("right");
                }
                
                // Type 1 gives a strong hit; any other value gives a light hit.
                if (type==1)
                {
                    enemy.GetStrongAttack(attackDamage);
                }
                else
                {
                    enemy.GetLightAttack(attackDamage);
                }
            }
        }
        
        // Restored after the loop even when nothing was hit.
        Time.timeScale = 1;
        playerController.animator.updateMode = AnimatorUpdateMode.Normal;
    }

    public void StopMoveSkill()
    {
        isMoving = false;
    }
    public void ChangeToRun()
    {
        isMoving = true;
        playerController.animator.Play(movingState);
    }

    public  void SetSockable()
    {
        playerController.unShockable = false;
    }

    public void SetUnshockable()
    {
        playerController.unShockable = true;
    }
}
