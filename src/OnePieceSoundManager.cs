/*
 * Plays one-shot sound effects for skills and hits from a singleton that survives scene loads,
 * with each public Make method passing its clip to MakeNormalSound. Sound and music switches
 * default to on in PlayerPrefs and are read into fields once in Awake. Later changes to the stored
 * values therefore only take effect when the fields are set directly or on a later launch.
 */
using UnityEngine;

public class OnePieceSoundManager : MonoBehaviour
{
    public static OnePieceSoundManager Instance;
    public AudioClip dapSound, hitSound, bigbangSound, swordSound, flySound, 
        waterSound, throwSound, fireThrowSound, fireBurnSound, bombSound, 
        smokeSound, baocatSound, brookSound, frankyKame, meloSound, doffyCenterSound,
        fireSound, satSound, laserSound;

    public bool isSoundEnable, isMusicEnable;

    /// <summary>
    /// The first instance survives scene loads and later copies are destroyed, yet the preference
    /// code below still runs in a copy's Awake.
    /// </summary>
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

        // Missing keys are written as 1, so a first launch starts with sound and music on.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
        }

        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetInt("music", 1);
        }

        PlayerPrefs.Save();
        isSoundEnable = PlayerPrefs.GetInt("sound") == 1;
        isMusicEnable = PlayerPrefs.GetInt("music") == 1;
    }

    public void MakeDapSound()
    {
        MakeNormalSound(dapSound);
    }

    public void MakeNormalHitSound()
    {
        MakeNormalSound(hitSound);
    }


    public void MakeBigbangSound()
    {
        MakeNormalSound(bigbangSound);
    }

    public void MakeSwordSound()
    {
        MakeNormalSound(swordSound);
    }

    public void MakeFlySound()
    {
        MakeNormalSound(flySound);
    }

    public void MakeWaterSound()
    {
        MakeNormalSound(waterSound);
    }

    public void MakeThrowSound()
    {
        MakeNormalSound(throwSound);
    }

    public void MakeFireThrowSound()
    {
        MakeNormalSound(fireThrowSound);
    }

    public void MakeFireBurnSound()
    {
        MakeNormalSound(fireBurnSound);
    }

    public void MakeBombSound()
    {
        MakeNormalSound(bombSound);
    }

    public void MakeSmokeSound()
    {
        MakeNormalSound(smokeSound);
    }

    public void MakeBaoCatSound()
    {
        MakeNormalSound(baocatSound);
    }

    public void MakeBrookSound()
    {
        MakeNormalSound(brookSound);
    }

    public void MakeFrankyKameSound()
    {
        MakeNormalSound(frankyKame);
    }

    public void MakeMeloSoud()
    {
        MakeNormalSound(meloSound);
    }

    public void MakeDoffyCenterSound()
    {
        MakeNormalSound(doffyCenterSound);
    }

    public void MakeFireSound()
    {
        MakeNormalSound(fireSound);
    }

    public void MakeSatSound()
    {
        MakeNormalSound(satSound);
    }

    public void MakeLaserSound()
    {
        MakeNormalSound(laserSound);
    }

    /// <summary>
    /// Plays the clip at half volume when sound is enabled and does nothing otherwise.
    /// </summary>
    private void MakeNormalSound(AudioClip originalClip)
    {
        if (isSoundEnable)
        {
            PlayAudioClip(originalClip, Vector3.zero, 0.5f);
        }
    }

    /// <summary>
    /// Each call makes its own GameObject and AudioSource, so overlapping sounds play together. The
    /// object is marked to survive scene loads, letting a sound outlast the scene that triggered
    /// it, and is destroyed after the clip's length. A null clip throws at clip.length.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go, clip.length);
        DontDestroyOnLoad(go);
        return source;
    }

    public bool IsSoundEnable()
    {
        return isSoundEnable;
    }

    public bool IsMusicEnable()
    {
        return isMusicEnable;
    }
}
