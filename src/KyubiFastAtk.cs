/*
 * Runs a rush-then-strike skill. ChangeToMove starts the rush once and calls SumonDumbObject(0).
 * Update then moves the character forward until an opposing character is within atkLength or
 * MAX_TIME_MOVING passes, and either case stops the rush and plays atk1AnimationName. CastAtkKyubi
 * deals the strike: a strong hit with knockback forces to the first enemy in range.
 */
using UnityEngine;

public class KyubiFastAtk : MonoBehaviour
{
    public float atkDamage;
    public float atkLength;
    public float moveSpeed;
    public bool isMoving;

    private PlayerController characterController;
    private UtilSkillHelper utilSkillHelper;
    public string atk1AnimationName;
    public float MAX_TIME_MOVING;
    public float currentTimeMoving;
    public float hitXForce;
    public float hitYForce;
    private SkillHelper skillHelper;
    // Start is called before the first frame update

    void Start()
    {
        characterController = GetComponent<PlayerController>();
        utilSkillHelper = GetComponent<UtilSkillHelper>();
        skillHelper = GetComponent<SkillHelper>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            // A stun ends the rush without playing the attack animation, so the stun state is not
            // overridden.
            if (characterController.IsStun())
            {
                isMoving = false;
                // Every stop path resets the timer, so the next ChangeToMove starts a full rush.
                currentTimeMoving = 0;
                return;
            }
            currentTimeMoving += Time.deltaTime;
            // Strict check: with MAX_TIME_MOVING 0.5, the rush stops on the first frame whose
            // total passes 0.5, and the attack animation plays even with no enemy in range.
            if (currentTimeMoving > MAX_TIME_MOVING)
            {
                isMoving = false;
                currentTimeMoving = 0;
                characterController.animator.Play(atk1AnimationName);

            }
            else
            {
                transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
                PlayerController playerController = utilSkillHelper.CastFirstEnemy(atkLength);
                if (playerController != null && !characterController.IsStun())
                {
                    isMoving = false;
                    currentTimeMoving = 0;
                    characterController.animator.Play(atk1AnimationName);
                }
            }

        }
    }

    public void ChangeToMove()
    {
        // Repeat calls during a rush neither restart it nor summon again.
        if (!isMoving)
        {
            isMoving = true;
            skillHelper.SumonDumbObject(0);
        }
    }

    public void CastAtkKyubi()
    {
        PlayerController playerController = utilSkillHelper.CastFirstEnemy(atkLength);
        if (playerController != null)
        {
            // The target is turned opposite the caster's facing before the hit.
            if (characterController.GetIntDirection() == 1)
            {
                playerController.ChangeDirection("left");
            }
            else
            {
                playerController.ChangeDirection("right");
            }
            SpecialEffectsHelper.Instance.GenRandomSkillEffect(playerController.gameObject);
            OnePieceSoundManager.Instance.MakeDapSound();
            playerController.GetStrongAttack(atkDamage, hitXForce, hitYForce);
        }

    }

}
