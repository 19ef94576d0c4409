using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sums each side's health into its health bar, removes each fallen fighter once, and starts
/// GameController.GameOver once, when a side has no health left.
/// </summary>
public class HealthWatcher : MonoBehaviour
{
    public static HealthWatcher instance;
    public float currentPlayersHealth;
    float currentEnemiesHealth;
    float maxPlayersHealth;
    float maxEnemiesHealth;
    bool hasGameOver;
    readonly List<PlayerController> fallen = new List<PlayerController>();

    void Awake()
    {
        instance = this;
    }

    // Fighters take no damage before the first Update, so the sums here are each side's full
    // health.
    void Start()
    {
        maxPlayersHealth = SumHealth(PlayerController.type_object.PLAYER);
        maxEnemiesHealth = SumHealth(PlayerController.type_object.ENEMY);
        currentPlayersHealth = maxPlayersHealth;
        currentEnemiesHealth = maxEnemiesHealth;
    }

    public void UpdateHealthBar()
    {
        currentPlayersHealth = SumHealth(PlayerController.type_object.PLAYER);
        currentEnemiesHealth = SumHealth(PlayerController.type_object.ENEMY);
        foreach (PlayerController p in PlayerSpawner.instance.characterHolder.players)
        {
            if (p != null && p.health <= 0 && !fallen.Contains(p))
            {
                fallen.Add(p);
                p.RemoveComponentWhenDie();
            }
        }
        PlayerHealthBar.instance.SetValue(currentPlayersHealth / maxPlayersHealth);
        EnemyHealthBar.instance.SetValue(currentEnemiesHealth / maxEnemiesHealth);
        if (!hasGameOver && (currentPlayersHealth <= 0 || currentEnemiesHealth <= 0))
        {
            hasGameOver = true;
            GameController.Instance.StartCoroutine(GameController.Instance.GameOver());
        }
    }

    float SumHealth(PlayerController.type_object side)
    {
        float sum = 0;
        foreach (PlayerController p in PlayerSpawner.instance.characterHolder.players)
        {
            if (p != null && p.currentTypeObject == side)
            {
                sum += Mathf.Max(p.health, 0);
            }
        }
        return sum;
    }
}
