/*
 * Narrows the hits of the fighter's own CastView to colliders carrying a PlayerController whose
 * currentTypeObject differs from this fighter's. The hits keep CastView's order, so CastFirstEnemy
 * gives the first such fighter, or null when there is none.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The opposing fighters on a ray from the fighter's box centre along its facing, nearest first.
/// </summary>
public class UtilSkillHelper : MonoBehaviour
{
    PlayerController playerController;

    /// <summary>
    /// playerController is set only here, so a cast made before this Start runs has no controller
    /// to cast from.
    /// </summary>
    void Start()
    {
        playerController = GetComponent<PlayerController>();
    }

    public PlayerController CastFirstEnemy(float length)
    {
        List<PlayerController> enemies = CastAllEnemy(length);
        return enemies.Count > 0 ? enemies[0] : null;
    }

    public List<PlayerController> CastAllEnemy(float length)
    {
        List<PlayerController> enemies = new List<PlayerController>();
        foreach (RaycastHit2D hit in playerController.CastView(length))
        {
            PlayerController enemy = hit.collider.GetComponent<PlayerController>();
            if (enemy != null && enemy.currentTypeObject != playerController.currentTypeObject)
            {
                enemies.Add(enemy);
            }
        }
        return enemies;
    }
}
