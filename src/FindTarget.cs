/*
 * Finds the closest living fighter of another side for the fighter on this object, by
 * straight-line distance over the spawner's list. Start must have cached the controller before the
 * first lookup.
 */
using UnityEngine;

/// <summary>
/// Picks the computer fighter's target: the nearest living fighter of the other side.
/// </summary>
public class FindTarget : MonoBehaviour
{
    PlayerController characterController;

    void Start()
    {
        characterController = GetComponent<PlayerController>();
    }

    public PlayerController UpdateTargetEnemy()
    {
        PlayerController target = null;
        float minDistance = float.MaxValue;
        foreach (PlayerController p in PlayerSpawner.instance.characterHolder.players)
        {
            if (!CharacterHolder.IsLiving(p) || p.currentTypeObject == characterController.currentTypeObject)
            {
                continue;
            }
            float distance = Vector2.Distance(transform.position, p.transform.position);
            // The strict comparison keeps the earlier fighter on a tie; if no opponent is alive,
            // null is returned.
            if (distance < minDistance)
            {
                minDistance = distance;
                target = p;
            }
        }
        return target;
    }
}
