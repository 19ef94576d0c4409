/*
 * Drives a dash attack. While isMoving, the character moves along its local x axis and hits every
 * opposing character within atkLength each frame. The first maxTimeCastAtk frames that find
 * enemies deal light hits and slow the dash to minMoveSpeed, and the next such frame deals one
 * strong hit. Frames without enemies restore maxMoveSpeed, and ResetState restores speed and
 * counters for the next dash.
 */
using System.Collections.Generic;
using UnityEngine;

public class KibaDashSkill : MonoBehaviour
{
    public float moveSpeed;
    public float atkLength;
    public float atkDamage;
    public bool isMoving;
    public Transform rayOrigional;
    private UtilSkillHelper skillHelper;
    private PlayerController enemy;
    public int maxTimeCastAtk;
    public int currentTimeCastAtk;
    public float maxMoveSpeed;
    public float minMoveSpeed;
    public bool hasAttackLastHit;
    private PlayerController playerController;
    // Start is called before the first frame update
    void Start()
    {
        skillHelper = GetComponent<UtilSkillHelper>();
        playerController = GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            // Translate works in local space, so a character rotated 180 degrees on Y moves left
            // with the same positive speed.
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
            
            List<PlayerController> enemies = skillHelper.CastAllEnemy(atkLength);
            if (enemies.Count>0)
            {
                foreach (PlayerController enemy in enemies)
                {
                    // Each enemy hit is turned to the side opposite the attacker's facing.
                    if (playerController.GetIntDirection()==1)
                    {
                      enemy.ForceChangeDirection("left");
                    }
                    else
                    {
                        enemy.ForceChangeDirection("right");
                    }

                    if (currentTimeCastAtk < maxTimeCastAtk)
                    {
                        moveSpeed = minMoveSpeed;
                        enemy.GetLightAttack(atkDamage);
                        OnePieceSoundManager.Instance.MakeNormalHitSound();
                        SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                    else if (!hasAttackLastHit)
                    {
                        // The flag is set inside the loop, so only the first enemy of that frame
                        // takes the strong hit.
                        hasAttackLastHit = true;
                         enemy.GetStrongAttack(atkDamage);
                         OnePieceSoundManager.Instance.MakeNormalHitSound();
                         SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                }
                // Counted once per frame with enemies, not once per enemy. With maxTimeCastAtk 3,
                // frames 0 to 2 deal light hits and frame 3 the strong one.
                currentTimeCastAtk++;
            }
            else
            {
                moveSpeed = maxMoveSpeed;
            }
        }
    }

    public void ResetState()
    {
        moveSpeed = maxMoveSpeed;
        currentTimeCastAtk = 0;
        hasAttackLastHit = false;
    }
}
