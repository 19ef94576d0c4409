using UnityEngine;

/// <summary>
/// A skill object whose contact hit lands once.
/// </summary>
public class SkillObjectOnepieceOneHit : SkillObjectOnePiece
{
    public bool hasHit;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!hasHit && IsEnemy(other))
        {
            hasHit = true;
            HitEnemy(other.GetComponent<PlayerController>(), !isLightSkill);
        }
    }
}
