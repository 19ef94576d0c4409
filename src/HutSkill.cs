/*
 * While isActive, casts a ray each frame from this object toward world right. It pushes every
 * enemy the ray crosses along that direction and plays their Damaged animation.
 */
using UnityEngine;

public class HutSkill : MonoBehaviour
{
    public float rayLength;
    public bool isActive;
    private RaycastHit2D[] hits;
    public float hutSpeed;

    // Update is called once per frame
    void Update()
    {
        if (isActive)
        {
            
            Debug.DrawRay(transform.position, Vector2.right * rayLength, Color.red);
            // The direction is fixed to Vector2.right, so the object's rotation does not turn the
            // ray.
            hits = Physics2D.RaycastAll(transform.position, Vector2.right, rayLength);
            if (hits.Length > 0)
            {
                foreach (RaycastHit2D h in hits)
                {
                    // Colliders without a PlayerController are passed over.
                    if (h.collider.GetComponent<PlayerController>() != null && h.collider.GetComponent<PlayerController>().currentTypeObject == PlayerController.type_object.ENEMY)
                    {
                        h.collider.GetComponent<Animator>().Play("Damaged");
                        // The push scales with frame time. With hutSpeed 6 an enemy moves 6 units
                        // per second, about 0.1 per frame at 60 fps.
                        h.collider.transform.Translate(new Vector2(hutSpeed * Time.deltaTime ,0), Space.World);
                    }
                }
            }
        }


    }
}
