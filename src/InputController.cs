using UnityEngine;

/// <summary>
/// Nhận input từ các thiết bị. Sau đó gửi sang cho các module xử lý khác
/// </summary>
public class InputController : MonoBehaviour
{
    /// <summary>
    /// The controlled fighter is taken from players[0] at Start and replaced by SwitchPlayer.
    /// </summary>
    public PlayerController player;

    /// <summary>
    /// Every input is ignored until this is set, so the touch buttons do nothing before the match
    /// starts.
    /// </summary>
    public bool hasStart;

    //singleton pattern
    public static InputController instance;

    private void Start()
    {
        instance = this;
        player = PlayerSpawner.instance.characterHolder.players[0];
    }

    /// <summary>
    /// Các method này được gọi khi có sự kiện onClick xảy ra
    /// </summary>
    public void MoveLeft()
    {
        if (hasStart)
        {
            player.ProcessMoveLeft();
        }
    }
    public void MoveRight()
    {
        if (hasStart)
        {
            player.ProcessMoveRight();
        }
    }
    public void StartAttack()
    {
        if (hasStart)
            player.StartDoingCombo();

    }
    public void FinishAttack()
    {
        if (hasStart)
        {
            player.FinishDoingCombo();
        }

    }
    public void UseSkill(int index)
    {
        // index is 1-based. A skill that cannot be used yet is dropped here instead of reaching
        // the fighter.
        if (hasStart && player.skillStatus[index - 1].canUseSkill)
        {
            player.UseSkill(index);
        }
    }
    public void Jump()
    {
        if (hasStart)
        {
            player.Jump();
        }

    }
    public void StopMove()
    {

        if (hasStart)
        {
            player.StopMove();
        }
    }

    public void Charge()
    {
        if (hasStart)
        {
            player.Charge();
        }
    }
    public void UnCharge()
    {
        if (hasStart)
        {
            player.UnCharge();
        }
    }

    public void SwitchPlayer()
    {
        player = PlayerSpawner.instance.characterHolder.players[1];
    }
}
