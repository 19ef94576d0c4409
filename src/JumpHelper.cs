/*
 * Pushes the character's Rigidbody2D with the fixed force (xForce, yForce) and plays a throw sound
 * when JumpSkill is called; the PlayerController on the same object is taken in Start.
 */
using UnityEngine;

public class JumpHelper : MonoBehaviour
{
    public float xForce;
    public float yForce;
    public PlayerController charController;
    // Start is called before the first frame update
    void Start()
    {
        charController = GetComponent<PlayerController>();
    }

    public void JumpSkill()
    {
        OnePieceSoundManager.Instance.MakeThrowSound();
        charController.rig2d.AddForce(new Vector2(xForce,yForce));
    }
}
