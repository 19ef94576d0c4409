/*
 * Deals one ray attack on demand. CastHoiThienAttack hits every opposing character within
 * rayLength in the facing direction, turning each opposite the caster's facing, with a light hit
 * for 0 and a strong hit for any other value. Update only draws the ray for the editor view.
 */
using UnityEngine;

public class NejiHoiThien : MonoBehaviour
{
    public Transform rayOrigional;
    public float atkDamage;
    public float rayLength;
    RaycastHit2D[] hits;
    private PlayerController characterController;
    // Start is called before the first frame update
    void Start()
    {
        characterController = GetComponent<PlayerController>();
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(rayOrigional.position, Vector2.right * (GetIntDirection() == 1 ? Vector2.right : Vector2.left) * rayLength, Color.green);
    }
    
    public void CastHoiThienAttack(int isStrongAtk)
    {
        // The loop does not break on a hit, so several enemies on the line are all hit in one
        // call.
        hits = Physics2D.RaycastAll(rayOrigional.position, GetIntDirection()==1 ? Vector2.right : Vector2.left , rayLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy == null)
            {
                continue;
            }

            if (enemy.currentTypeObject != characterController.currentTypeObject )
            {
                SpecialEffectsHelper.Instance.GenRandomSkillEffect(raycast.collider.gameObject);
                OnePieceSoundManager.Instance.MakeNormalHitSound();
                if (GetIntDirection()==1)
                {
                    enemy.ChangeDirection("left");
                }
                else
                {
                    enemy.ChangeDirection("right");
                }

                if (isStrongAtk==0)
                {
                    enemy.GetLightAttack(atkDamage);
                }
                else
                {
                    enemy.GetStrongAttack(atkDamage);
                }
            }
        }
    }

    public int GetIntDirection()
    {
        // Facing comes from the Y rotation: exactly 0 is right (1), and anything else is left
        // (-1).
        float rotationY = transform.rotation.eulerAngles.y;
        if (rotationY == 0)
        {
            return 1;
        }

        return -1;
    }
}
