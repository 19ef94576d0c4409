using UnityEngine;
/// <summary>
/// Lớp cha cho nhân vật người chơi và điều khiển BOT
/// Khởi tạo các thuộc tính, các hàm chung để điều khiển nhân vật
/// </summary>
public class AbstractCharacterControler : MyGameObject
{
    public float health;
    [HideInInspector]
    public Animator animator;
    [HideInInspector]
    public Rigidbody2D rig2d;
    // Use this for initialization
    protected void Start()
    {
        // Start is not virtual. A subclass with its own Start must call base.Start(), or animator
        // and rig2d stay unset.
        animator = GetComponent<Animator>();
        rig2d = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Empty hooks for subclasses to override.
    /// </summary>
    protected virtual void GetDamage(float damage)
    {

    }

    protected virtual void Die()
    {

    }
}
