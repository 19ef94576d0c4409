using UnityEngine;

/// <summary>
/// A skill object whose contact hit lands once.
/// </summary>
public class SkillObjectOnepieceOneHit : SkillObjectOnePiece
{
    public bool hasHit;

    // Replaces the base's contact hit.
    void OnTriggerStay2D(Collider2D other)
    {
        if (!hasHit && IsEnemy(other))
        {
            hasHit = true;
            HitEnemy(other.GetComponent<PlayerController>(), !isLightSkill);
        }
    }
}
