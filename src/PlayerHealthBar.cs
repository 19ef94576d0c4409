/*
 * Exposes the Slider on this object through a static instance, and Awake replaces it, so the last
 * bar awakened wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthBar : MonoBehaviour
{
    [HideInInspector]
    public Slider slider;
    public static PlayerHealthBar instance;

    private void Awake()
    {
        instance = this;
        slider = GetComponent<Slider>();

    }

    public void SetValue(float value)
    {
        slider.value = value;
    }
}
