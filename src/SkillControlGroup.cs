/*
 * Singleton for the skill buttons, where an overlay image's fill shows each skill's state;
 * UseSkill fills the overlay at the given index completely.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillControlGroup : MonoBehaviour
{

    public GameObject[] skillBtns;
    public Image[] overlayBtn;

    //singleton pattern
    public static SkillControlGroup instance;

    private void Awake()
    {
        instance = this;
    }

    public void UpdateSkillBtnStatus(int indexOfBtn, float value)
    {
        overlayBtn[indexOfBtn].fillAmount = value;
    }

    public void UseSkill(int index)
    {
        // The index is used as given, with no minus one, unlike the one-based skill indices
        // elsewhere.
        UpdateSkillBtnStatus(index, 1);
    }

}
