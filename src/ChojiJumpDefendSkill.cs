/*
 * Jump-and-block skill: pushes the body up, then drives it down, and casts an attack box that
 * carries the owner's team.
 */
using UnityEngine;
/// <summary>
/// Kỹ năng nhảy chặn của choji
/// </summary>
public class ChojiJumpDefendSkill : MonoBehaviour
{
    #region parameter
    public float xForce, yForce, fallForce;
    Rigidbody2D rig2D;
    PlayerController playerController;
    public SkillObjectOnePiece jumpBox;
    #endregion
    #region method
    void Start()
    {
        playerController = GetComponent<PlayerController>();
        rig2D = playerController.rig2d;
        jumpBox.skillType = playerController.currentTypeObject;
    }

    public void JumpDefend()
    {
        rig2D.AddForce(new Vector2(xForce, yForce));
    }

    public void FallDown()
    {
        // Switching to Static and back drops the current motion before the downward force is
        // applied.
        rig2D.bodyType = RigidbodyType2D.Static;
        rig2D.bodyType = RigidbodyType2D.Dynamic;
        rig2D.AddForce(new Vector2(0, fallForce));
    }

    public void CastAtkBox(int isStrongAtk)
    {
        jumpBox.CastAttackByBoxCollider(isStrongAtk);
    }
    #endregion
}
