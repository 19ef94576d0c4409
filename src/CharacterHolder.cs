/*
 * Keeps every fighter of the match and finds the leftmost and rightmost x among the living ones,
 * where living means not null and with health above zero.
 */
using UnityEngine;

/// <summary>
/// Every fighter of the match. players[0] is the one the touch buttons drive.
/// </summary>
public class CharacterHolder : MonoBehaviour
{
    public PlayerController[] players;

    public float GetMinCharPosX()
    {
        float min = float.MaxValue;
        foreach (PlayerController p in players)
        {
            if (IsLiving(p))
            {
                min = Mathf.Min(min, p.transform.position.x);
            }
        }
        // With no living fighter the minimum stays float.MaxValue and the maximum float.MinValue.
        return min;
    }

    public float GetMaxCharPosX()
    {
        float max = float.MinValue;
        foreach (PlayerController p in players)
        {
            if (IsLiving(p))
            {
                max = Mathf.Max(max, p.transform.position.x);
            }
        }
        return max;
    }

    public static bool IsLiving(PlayerController p)
    {
        return p != null && p.health > 0;
    }
}
