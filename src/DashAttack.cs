/*
 * Dash-and-strike skill: ChangeToMove starts a forward slide that ends on stun, on timeout, or
 * when an opponent comes within atkLength. Timeout and contact play the attack state, and its
 * keyframe events then deal damage. CastAtkDashAttack strikes only the first opponent found, while
 * CastAtkDashAkainu strikes all of them. Each target is turned to face the attacker and knocked
 * back with hitXForce and hitYForce.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Kĩ năng chạy và tấn công của Zoro
/// </summary>
public class DashAttack : MonoBehaviour
{
    #region parameter
    public float atkDamage;
    public float atkLength;
    public float moveSpeed;
    public bool isMoving;
    PlayerController characterController;
    UtilSkillHelper utilSkillHelper;
    public string atkName, movingName;
    public float MAX_TIME_MOVING;
    public float currentTimeMoving;
    public float hitXForce, hitYForce;
    SkillHelper skillHelper;
    #endregion
    #region method
    void Start()
    {
        characterController = GetComponent<PlayerController>();
        utilSkillHelper = GetComponent<UtilSkillHelper>();
        skillHelper = GetComponent<SkillHelper>();
    }

    void Update()
    {
        if (isMoving)
        {
            // A stun cancels the dash without playing the attack.
            if (characterController.IsStun())
            {
                isMoving = false;
                currentTimeMoving = 0;
                return;
            }
            currentTimeMoving += Time.deltaTime;
            // On timeout the attack still plays, even with no one in reach.
            if (currentTimeMoving > MAX_TIME_MOVING)
            {
                isMoving = false;
                currentTimeMoving = 0;
                characterController.animator.Play(atkName);
            }
            else
            {
                transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
                PlayerController enemy = utilSkillHelper.CastFirstEnemy(atkLength);
                // Contact ends the dash early, so the attack state starts as soon as someone is in
                // reach.
                if (enemy != null && !characterController.IsStun())
                {
                    isMoving = false;
                    currentTimeMoving = 0;
                    characterController.animator.Play(atkName);
                }
            }

        }
    }

    public void ChangeToMove()
    {
        // The guard keeps a repeated call from restarting the moving animation.
        if (!isMoving)
        {
            characterController.animator.Play(movingName);
            isMoving = true;
        }
    }

    /// <summary>
    /// Sự kiện keyframe của state Last
    /// </summary>
    public void CastAtkDashAttack()
    {
        // Re-checks reach at the keyframe, so a target that left range takes no hit.
        PlayerController enemy = utilSkillHelper.CastFirstEnemy(atkLength);
        if (enemy != null)
        {
            if (characterController.GetIntDirection() == 1)
            {
                enemy.ChangeDirection("left");
            }
            else
            {
                enemy.ChangeDirection("right");
            }
            SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
            OnePieceSoundManager.Instance.MakeDapSound();
            enemy.GetStrongAttack(atkDamage, hitXForce, hitYForce);
        }
    }

    /// <summary>
    /// Sự kiện keyframe của state Last cho Akainu
    /// </summary>
    public void CastAtkDashAkainu()
    {
        // Hits every opponent in reach, each with its own explosion effect and sound.
        List<PlayerController> enemies = utilSkillHelper.CastAllEnemy(atkLength);
        if (enemies != null)
        {
            foreach (PlayerController enemy in enemies)
            {
                if (characterController.GetIntDirection() == 1)
                {
                    enemy.ChangeDirection("left");
                }
                else
                {
                    enemy.ChangeDirection("right");
                }
                SpecialEffectsHelper.Instance.GenDungNhamExplosionEffect(enemy.gameObject);
                OnePieceSoundManager.Instance.MakeBombSound();
                enemy.GetStrongAttack(atkDamage, hitXForce, hitYForce);
            }
        }
    }
    #endregion
}
