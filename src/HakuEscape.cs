using UnityEngine;
/// <summary>
/// Kỹ năng thoát khỏi cục băng của Haku
/// </summary>
public class HakuEscape : MonoBehaviour
{
    #region parameter
    public float deltaY;
    Rigidbody2D rig2D;
    #endregion
    #region method
    void Start()
    {
        rig2D = GetComponent<Rigidbody2D>();
    }

    public void TeleportEscape()
    {
        // The body is made Static so it stays at the raised spot. Nothing here sets it back to
        // Dynamic.
        rig2D.bodyType = RigidbodyType2D.Static;
        transform.position = new Vector2(transform.position.x, transform.position.y + deltaY);
    }
    #endregion
}
