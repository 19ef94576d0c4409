/*
 * Base behaviour for sprite objects that can be shown, hidden or destroyed. It restores the sprite
 * captured in Start when the object is hidden or goes off screen, and reports facing from
 * rotation.
 */
using UnityEngine;

public class MyGameObject : MonoBehaviour
{
    private Sprite startSprite;

    // Use this for initialization
    void Start()
    {
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }

    public void Hide()
    {
        GetComponent<SpriteRenderer>().sprite = startSprite;
        gameObject.SetActive(false);
    }

    void OnBecameInvisible()
    {
        GetComponent<SpriteRenderer>().sprite = startSprite;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    public Vector2 GetVectorDirection()
    {
        // This reads the quaternion's y component, not an Euler angle. No Y rotation gives 0 and
        // right, and a 180° Y flip gives 1 and left.
        if (transform.rotation.y == 0)
        {
            return Vector2.right;
        }
        else
        {
            return Vector2.left;
        }
    }

    public virtual int GetIntDirection()
    {
        if (transform.rotation.y == 0)
        {
            return 1;
        }
        else
        {
            return -1;
        }
        
    }

}
