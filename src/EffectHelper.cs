/*
 * Spawns effect and coin prefabs from the objects and transforms arrays inherited from
 * SkillHelper, placing skill effects at the player's x position.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectHelper : SkillHelper
{
	public static EffectHelper instance;
    public GameObject coinItem;
	// Use this for initialization
	void Start () {
		instance = this;
	}
    /// <summary>
    /// Enemy skills take their y and rotation from transforms[1]. The player's own skills take y
    /// from transforms[0] and the player's rotation.
    /// </summary>
    public void GenExplosionEffect(int i, bool isSkillOfEnemy)
    {
        if (isSkillOfEnemy)
        {
            Vector2 pos = new Vector2(PlayerController.instance.transform.position.x, transforms[1].position.y);
            Instantiate(objects[i], pos, transforms[1].rotation);
        } else
        {
            Vector2 pos = new Vector2(PlayerController.instance.transform.position.x, transforms[0].position.y);
            Instantiate(objects[i], pos, PlayerController.instance.transform.rotation);
        }
    }

    public void GenCoin(Vector3 position)
    {
        // The coin's y is pinned to -0.7 whatever the source height.
        Vector3 point = new Vector3(position.x , -0.7f, position.z);
        Instantiate(coinItem, point, Quaternion.identity);
    }

    public void GenExplosionEffect(int type, Transform transformEffect)
    {
        Instantiate(objects[type], transformEffect.position, transformEffect.rotation);
    }
}
