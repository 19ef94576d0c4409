/// <summary>
/// The computer opponent's tuning, read by AI.Start from Resources/monstercollection.xml.
/// </summary>
public class AIInfo
{
    public float atkViewLength;
    public float idleCooldown;
    public float delaySwitchDirectionSkill;
    public float delaySwitchDirectionAttack;
    public float delayChangeBehaviourAfterRunaway;
    public int maxTimeChangeDirection;
    public float dangerDistance;
    public float percentJump;
    /// <summary>
    /// minX and maxX bound the range of movement, the same pair Scenes.AddAi sets directly on AI,
    /// to -8 and 8.
    /// </summary>
    public float minX;
    public float maxX;
    public float jumpbackDistance;
    public float percentUseSKillIfAvailable;
    public float minDangerDistance;
    public float maxDangerDistance;
}
