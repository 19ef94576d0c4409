using UnityEngine;

/// <summary>
/// Persistent singleton for the older skill objects' and the buttons' sounds. Like
/// OnePieceSoundManager, it plays each clip as a one-shot object at volume 0.5, only while the
/// "sound" preference is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioClip clickSound, explosionSound, hitSound, miniExplosionSound, lightingChargeSound, axitSound;
    public bool isSoundEnable;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
        // A preference never set counts as on, whichever sound manager wakes first.
        isSoundEnable = !PlayerPrefs.HasKey("sound") || PlayerPrefs.GetInt("sound") == 1;
    }

    public void MakeClickSound()
    {
        MakeSound(clickSound);
    }

    public void ExplosionSound()
    {
        MakeSound(explosionSound);
    }

    public void HitSound()
    {
        MakeSound(hitSound);
    }

    public void MakeMiniExplosionSound()
    {
        MakeSound(miniExplosionSound);
    }

    public void MakeLigntingCharge()
    {
        MakeSound(lightingChargeSound);
    }

    public void MakeAxit()
    {
        MakeSound(axitSound);
    }

    private void MakeSound(AudioClip clip)
    {
        if (!isSoundEnable)
        {
            return;
        }
        GameObject go = new GameObject("One shot audio");
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = 0.5f;
        source.Play();
        Destroy(go, clip.length);
        DontDestroyOnLoad(go);
    }
}
