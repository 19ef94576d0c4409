using UnityEngine;

public class LayerCollisionController : MonoBehaviour
{
    public static string normalLayerNamePlayer = "Player", normalLayerNameEnemy = "Enemy", invisibleLayerName = "PlayerUsingSkill";
    public LayerCollisionController()
    {
    }

    /// <summary>
    /// Thay doi Layer cho gameObject de no se co the va cham voi Colldier tuong ung voi no
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="layerName"></param>
    public static void ChangeLayer(GameObject gameObject, string layerName)
    {
        // The name must exist in the project's layer settings, since NameToLayer gives -1 for an
        // unknown name.
        gameObject.layer = LayerMask.NameToLayer(layerName);
    }
}
