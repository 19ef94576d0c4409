/*
 * Tracks one skill's cooldown for the PlayerController above it, counting from MAX_COOLDOWN down
 * to 0, faster while the owner charges, then marking the skill usable; PlayerController.UseSkill
 * calls UseSkill to restart it.
 */
using UnityEngine;

public class SkillStatus : MonoBehaviour {
    public int indexSkill;
    public float MAX_COOLDOWN;
    public float cooldown;
    public PlayerController playerController;
    public bool canUseSkill;
    public float fastChargeSpeed;
	void Start () {
        cooldown = MAX_COOLDOWN;
        playerController = gameObject.GetComponentInParent<PlayerController>();


        AIInfo info = AiInfoContainer.Load("monstercollection").aiInfo;

        if (PlayerSpawner.instance.isTrainingMode)
        {
            // Training mode multiplies the charge speed by 5.
            fastChargeSpeed = fastChargeSpeed * 5;
        }
    }
	

	void Update () {
        if (cooldown >= 0)
        {
            if (playerController.IsCharging())
            {
                // E.g. MAX_COOLDOWN 8 and fastChargeSpeed 4 finish after 2 seconds of charging.
                cooldown -= (Time.deltaTime * fastChargeSpeed);
            }
            else
            {
                cooldown -= Time.deltaTime;
            }
            if (cooldown <= 0)
            {
                cooldown = 0;
            }

            if(cooldown <= 0)
            {
                canUseSkill = true;
            }

            if(playerController.currentTypeObject == PlayerController.type_object.PLAYER && playerController.autoController == false)
            {
                // The button shows cooldown / MAX_COOLDOWN, 1 at start and 0 when ready;
                // indexSkill is 1-based.
                SkillControlGroup.instance.UpdateSkillBtnStatus(indexSkill - 1, cooldown / MAX_COOLDOWN);
            }
        }
	}

    public void UseSkill()
    {
        canUseSkill = false;
        cooldown = MAX_COOLDOWN;
    }
}
