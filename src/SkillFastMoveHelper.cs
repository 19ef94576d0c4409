/*
 * Moves the character forward while isMoving is set and casts a ray of rayLength along its facing
 * each frame. Each opposing PlayerController the ray crosses gets a hit effect and sound. The
 * owner's PlayerController, read in Start, decides which side counts as opposing.
 */
using UnityEngine;

public class SkillFastMoveHelper : MonoBehaviour {
    public bool isMoving;
    public float moveSpeed;
    private BoxCollider2D box2D;
    public float rayLength;
    private RaycastHit2D[] hits;
    public float damage;
    public Transform rayOrigionl;
    PlayerController playerControler;
    // Use this for initialization
    void Start () {
        box2D = GetComponent<BoxCollider2D>();
        playerControler = GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update () {
        // The debug ray is drawn even when not moving.
        Debug.DrawRay(rayOrigionl.position, (GetIntDirection() == 1 ? Vector2.right : Vector2.left) * rayLength, Color.red);
        if (isMoving)
        {
            // Local-space Translate, so a positive moveSpeed follows the facing set by the Y
            // rotation.
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
            hits = Physics2D.RaycastAll(rayOrigionl.position, GetIntDirection() == 1 ? Vector2.right : Vector2.left, rayLength);
            if (hits.Length == 0)
            {
                return;
            }

            // Colliders without a PlayerController are passed over. Effects repeat every frame
            // while a target stays in the ray.
            foreach (var hit in hits)
            {
                if(hit.collider.gameObject.GetComponent<PlayerController>() != null && hit.collider.gameObject.GetComponent<PlayerController>().currentTypeObject != playerControler.currentTypeObject)
                {
                    SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
                    OnePieceSoundManager.Instance.MakeNormalHitSound();
                }
            }
        }
    }

    /// <summary>
    /// 1 only for a Y rotation of exactly 0 (facing right), -1 otherwise, matching
    /// PlayerController.
    /// </summary>
    public int GetIntDirection()
    {
        float y = transform.rotation.eulerAngles.y;

        if (y == 0)
        {
            return 1;
        }
        return -1;
    }
}
