/*
 * Rolling skill: for timeSkill seconds the character slides forward, and on each frame it finds
 * opponents within atkLength it turns them to face it and damages them. Contact slows the roll to
 * slowMoveSpeed, and an empty frame brings it back to fastMoveSpeed. Light hits continue until
 * maxTimeCastAtk frames with contact have passed, then one strong hit finishes. ResetState clears
 * these counters between uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Kỹ năng mổ xẻ của Choji
/// </summary>
public class ChojiRollingSkill : MonoBehaviour
{
    #region parameter
    public AI ai;
    public PlayerController playerController;
    public Transform rayOrigional;
    Animator animator;
    public float moveSpeed;
    public float atkLength;
    public float damage;
    public float timeSkill;
    public float delaySwitchDirection;
    public bool isMoving;
    public string loopState, endState;
    bool isEnemy;
    bool isSwitchingDirection;
    PlayerController enemy;
    UtilSkillHelper skillhelper;
    public float fastMoveSpeed;
    public float slowMoveSpeed;
    /// <summary>
    /// Counted once per frame with any opponent in range, not once per opponent.
    /// </summary>
    public float currentTimeCastAtk;//so lan da tan cong
    public float maxTimeCastAtk;//so lan toi da co the tan cong
    public bool hasAtkLastHit;//da danh don
    #endregion
    #region method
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
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
            List<PlayerController> enemies = skillhelper.CastAllEnemy(atkLength);
            if (enemies.Count > 0)
            {
                foreach (PlayerController enemy in enemies)
                {

                    if (playerController.GetIntDirection() == 1)
                    {
                        enemy.ForceChangeDirection("left");
                    }
                    else
                    {
                        enemy.ForceChangeDirection("right");
                    }
                    // With maxTimeCastAtk 3, the first three contact frames land light hits and
                    // the fourth lands the single strong hit; later contacts only turn the
                    // targets.
                    if (currentTimeCastAtk < maxTimeCastAtk)
                    {
                        moveSpeed = slowMoveSpeed;
                        enemy.GetLightAttack(damage);
                        OnePieceSoundManager.Instance.MakeNormalHitSound();
                        SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                    else if (!hasAtkLastHit)
                    {
                        hasAtkLastHit = true;
                        enemy.GetStrongAttack(damage);
                        OnePieceSoundManager.Instance.MakeNormalHitSound();
                        SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
                    }
                }
                currentTimeCastAtk++;
            }
            else
            {
                moveSpeed = fastMoveSpeed;
            }
        }
    }

    /// <summary>
    /// ChangeToSkillMove does not clear the counters, so this must run before each new roll or the
    /// strong hit is already spent.
    /// </summary>
    public void ResetState()
    {
        currentTimeCastAtk = 0;
        hasAtkLastHit = false;
        enemy = null;
    }

    public void ChangeToSkillMove()
    {

        animator.Play(loopState);
        isMoving = true;
        moveSpeed = fastMoveSpeed;
        // EndThread stops the slide and plays endState after timeSkill seconds.
        StartCoroutine(EndThread());
    }

    IEnumerator EndThread()
    {
        yield return new WaitForSeconds(timeSkill);
        isMoving = false;
        animator.Play(endState);
    }

    /// <summary>
    /// Sự kiện keyframe của state Last
    /// </summary>
    public void CastLastRollingAtk()
    {

    }
    #endregion
}
