/*
 * Runs a timed charge skill for a character. ChangeToSkillMove resets the hit counters, calls
 * ChangeToBatTu, plays loopState and starts EndThread. After timeSkill seconds EndThread stops the
 * charge, calls ChangeToNonBatTu and plays endState. While isMoving, Update moves the character
 * forward and strikes each opposing character within atkLength: light hits at slowMoveSpeed for
 * the first maxTimeCastAtk frames with enemies, then one strong hit, and fastMoveSpeed whenever no
 * enemy is in range. The SwitchDirection coroutine flips the character after delaySwitchDirection
 * seconds and holds isSwitchingDirection true while it waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KibaDoubleHead : MonoBehaviour
{
    public AI ai;
    public PlayerController playerController;
    private Animator animator;

    public float moveSpeed;
    public float atkLength;
    public float damage;
    public float timeSkill;
    public float delaySwitchDirection;

    public bool isMoving;
    public string loopState;
    public string endState;

    private bool isEnemy;
    private bool isSwitchingDirection;
    
    private PlayerController enemy;

    private UtilSkillHelper skillhelper;

    public float fastMoveSpeed;
    public float slowMoveSpeed;

    public float currentTimeCastAtk;
    public float maxTimeCastAtk;
    public bool hasAtkLastHit;
    void Start()
    {
        ai = GetComponent<AI>();
        playerController = GetComponent<PlayerController>();
        animator = GetComponent<Animator>();
        skillhelper = GetComponent<UtilSkillHelper>();
        isEnemy = playerController.currentTypeObject == PlayerController.type_object.ENEMY;
    }

    // Update is called once per frame
    void Update()
    {
       if (isMoving)
        {
            transform.Translate(new Vector2(moveSpeed*Time.deltaTime, 0));
            
         List<PlayerController> enemies = skillhelper.CastAllEnemy( atkLength);
            if (enemies.Count>0)
            {
                foreach (PlayerController enemy in enemies)
                {
                    if (playerController.GetIntDirection()==1)
                    {
                      enemy.ForceChangeDirection("left");
                    }
                    else
                    {
                        enemy.ForceChangeDirection("right");
                    }

                    // Unlike the strong hit, light hits here play no sound, only the effect.
                    if (currentTimeCastAtk < maxTimeCastAtk)
                    {
                        moveSpeed = slowMoveSpeed;
                        enemy.GetLightAttack(damage);
                        SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                    else if (!hasAtkLastHit)
                    {
                        // Set on the first enemy of that frame, so no other enemy gets a strong
                        // hit until ChangeToSkillMove clears it.
                        hasAtkLastHit = true;
                         enemy.GetStrongAttack(damage);
                         OnePieceSoundManager.Instance.MakeNormalHitSound();
                         SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                }
                // Increments by one per frame that finds enemies; with maxTimeCastAtk 2, the third
                // such frame gives the strong hit.
                currentTimeCastAtk++;
            }
            else
            {
                moveSpeed = fastMoveSpeed;
            }
       }   
    }
    
    /// <summary>
    /// hàm xyr lý cho nhân vật
    /// </summary>
    public void ChangeToSkillMove(){
      
        enemy = null;
        playerController.ChangeToBatTu();
        animator.Play(loopState);
        isMoving = true;
        moveSpeed = fastMoveSpeed;
        // Both counters must be cleared here, or a second use would skip the light hits and never
        // give another strong hit.
        currentTimeCastAtk = 0;
        hasAtkLastHit = false;
        StartCoroutine(EndThread());
    }

    IEnumerator EndThread()
    {
        yield return new WaitForSeconds(timeSkill);
        isMoving = false;
        playerController.ChangeToNonBatTu();
        animator.Play(endState);
     
    }

    IEnumerator SwitchDirection(){
        isSwitchingDirection = true;

        yield return new WaitForSeconds(delaySwitchDirection);
        playerController.SwitchDirection();
        isSwitchingDirection = false;
    }
}
