using UnityEngine;

/// <summary>
/// The match's modes and its fighters, which characterHolder holds.
/// </summary>
public class PlayerSpawner : MonoBehaviour
{
    public static PlayerSpawner instance;
    public bool isTrainingMode;
    public bool isTeamBattle;
    public bool isTestSkillMode;
    public CharacterHolder characterHolder;

    void Awake()
    {
        instance = this;
    }
}
