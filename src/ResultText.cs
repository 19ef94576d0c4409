/*
 * Shows a result message by swapping the SpriteRenderer's sprite for the textSprite entry at the
 * given code.
 */
using UnityEngine;

public class ResultText : MyGameObject
{

    public Sprite[] textSprite;
    public SpriteRenderer sprite;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    public void SetText(int code)
    {
        sprite.sprite = textSprite[code];
    }

}
