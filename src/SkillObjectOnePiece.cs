using UnityEngine;

/// <summary>
/// A skill object of the side in skillType. It hits the opposing fighters on its ray (CastAttack),
/// inside its box (CastAttackByBoxCollider), or that touch it, light or strong as isLightSkill
/// says.
/// </summary>
public class SkillObjectOnePiece : MoveAbleObject
{
    public PlayerController.type_object skillType;
    public float damage;
    public bool isLightSkill;
    public Transform rayOrighinal;
    public float rayLength;
    protected RaycastHit2D[] hits;

    public bool IsFaceRight()
    {
        return GetIntDirection() == 1;
    }

    public bool IsEnemy(Collider2D other)
    {
        PlayerController p = other.GetComponent<PlayerController>();
        return p != null && p.currentTypeObject != skillType;
    }

    /// <summary>
    /// Animation event: 0 gives a light hit, any other value a strong one.
    /// </summary>
    public virtual void CastAttack(int isStrongAtk)
    {
        hits = Physics2D.RaycastAll(rayOrighinal.position, IsFaceRight() ? Vector2.right : Vector2.left, rayLength);
        foreach (RaycastHit2D hit in hits)
        {
            if (IsEnemy(hit.collider))
            {
                HitEnemy(hit.collider.GetComponent<PlayerController>(), isStrongAtk != 0);
            }
        }
    }

    public void CastAttackByBoxCollider(int isStrongAtk)
    {
        Bounds box = GetComponent<BoxCollider2D>().bounds;
        foreach (PlayerController p in PlayerSpawner.instance.characterHolder.players)
        {
            if (p != null && p.currentTypeObject != skillType && box.Intersects(p.box2D.bounds))
            {
                HitEnemy(p, isStrongAtk != 0);
            }
        }
    }

    /// <summary>
    /// Turns the enemy to face this object, then hits it.
    /// </summary>
    protected void HitEnemy(PlayerController enemy, bool isStrong)
    {
        enemy.ChangeDirection(IsFaceRight() ? "left" : "right");
        SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
        if (isStrong)
        {
            enemy.GetStrongAttack(damage);
        }
        else
        {
            enemy.GetLightAttack(damage);
        }
        OnePieceSoundManager.Instance.MakeNormalHitSound();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (IsEnemy(other))
        {
            HitEnemy(other.GetComponent<PlayerController>(), !isLightSkill);
        }
    }
}
