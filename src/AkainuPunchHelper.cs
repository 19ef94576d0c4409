/*
 * Applies a punch along a ray from the owner's box centre, covering attackLength in the facing
 * direction, to every opposing character the ray crosses. Each target gets a bomb sound and an
 * explosion effect, is turned to face the attacker, and takes light or strong damage.
 */
using UnityEngine;

public class AkainuPunchHelper : MonoBehaviour
{
    public PlayerController playerController;
    #region parameter
    RaycastHit2D[] hits;

    #endregion
    #region method
    /// <summary>
    /// isStrongAtk 0 gives a light attack; any other value gives a strong one.
    /// </summary>
    public void DungNhamAtk(int isStrongAtk)
    {

        hits = Physics2D.RaycastAll(playerController.box2D.bounds.center,
playerController.GetIntDirection() == 1 ? Vector2.right : Vector2.left, playerController.attackLength);
        foreach (var hit in hits)
        {
            PlayerController target = hit.collider.gameObject.GetComponent<PlayerController>();
            if (target == null)
            {
                continue;
            }
            if (target.currentTypeObject != playerController.currentTypeObject)
            {
                OnePieceSoundManager.Instance.MakeBombSound();
                SpecialEffectsHelper.Instance.GenDungNhamExplosionEffect(target.gameObject);
                if (playerController.GetIntDirection() == 1)
                {
                    target.ChangeDirection("left");
                }
                else
                {
                    target.ChangeDirection("right");
                }
                if (isStrongAtk == 0)
                {
                    target.GetLightAttack(playerController.currentAtkDamage);
                }
                else
                {
                    target.GetStrongAttack(playerController.currentAtkDamage);
                }
            }
        }
    }
    #endregion
}
