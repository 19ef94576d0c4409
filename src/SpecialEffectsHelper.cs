using UnityEngine;

/// <summary>
/// Spawns hit effects at a target: a random one of skillEffects, or the lava explosion.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour
{
    public static SpecialEffectsHelper Instance;
    public GameObject[] skillEffects;
    public GameObject dungNhamExplosionEffect;

    void Awake()
    {
        Instance = this;
    }

    public void GenRandomSkillEffect(GameObject target)
    {
        GameObject effect = skillEffects[Random.Range(0, skillEffects.Length)];
        Instantiate(effect, target.transform.position, Quaternion.identity);
    }

    public void GenDungNhamExplosionEffect(GameObject target)
    {
        Instantiate(dungNhamExplosionEffect, target.transform.position, Quaternion.identity);
    }
}
