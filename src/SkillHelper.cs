/*
 * Spawns or reveals skill objects, pairing objects[i] with the pose in transforms[i], and switches
 * the global time scale for slow motion.
 */
using UnityEngine;

public class SkillHelper : MonoBehaviour {
    public GameObject[] objects;
    public Transform[] transforms;

    /// <summary>
    /// Reuses the existing object instead of copying it, so a second call moves that same object
    /// rather than adding one.
    /// </summary>
    public void SumonObject(int i)
    {
        objects[i].transform.position = transforms[i].position;
        objects[i].transform.rotation = transforms[i].rotation;
        objects[i].SetActive(true);
    }

    public void SumonDestroyableObject(int i)
    {
        GameObject skillObject = Instantiate(objects[i], transforms[i].position, transforms[i].rotation);
        SkillObjectOnePiece skillScript = skillObject.GetComponent<SkillObjectOnePiece>();
        // Both this object and the prefab need a SkillObjectOnePiece, or this line throws.
        skillScript.skillType = GetComponent<SkillObjectOnePiece>().skillType;
    }

    public void SumonDumbObject(int i)
    {
        Instantiate(objects[i], transforms[i].position, transforms[i].rotation);
    }



    public void ShowObject(int i)
    {
        objects[i].SetActive(true);
    }

    public void SlowTimeScale()
    {
        Time.timeScale = 0.2f;
    }

    public void NormalTimeScale()
    {
        Time.timeScale = 1f;
    }


}
