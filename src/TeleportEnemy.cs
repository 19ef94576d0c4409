using UnityEngine;

/// <summary>
/// The enemy's blink away from a player's skill, which DetectorScript starts: it moves to its
/// teleport point and plays Teleport.
/// </summary>
public class TeleportEnemy : MonoBehaviour
{
    PlayerController characterController;

    void Start()
    {
        characterController = GetComponent<PlayerController>();
    }

    public void Teleport()
    {
        transform.position = characterController.teleportPoint.position;
        characterController.animator.Play("Teleport");
    }
}
