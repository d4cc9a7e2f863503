/*
 * Keeps one menu sound object in the scene and lets any code play menu sounds through static
 * calls. On Start, the first instance claims the shared static slot, loads each source's clip from
 * SfxManager and gives every source the stored sound volume. Later instances destroy their own
 * GameObject. Play calls made before that Start, or with no instance present, only print a
 * message.
 */
using UnityEngine;

[System.Serializable]
public class MenuAudioSource : MonoBehaviour
{
    [System.NonSerialized]
    public static MenuAudioSource current;

    public AudioSource selectSource; 
    public AudioSource backSource; 
    public AudioSource upDownSource; 
    public AudioSource littlePopSource;
    public AudioSource menuOrchestra;

    public MenuAudioSource() { }

    public virtual void Start()
    {
        // Unity's object-to-bool test also treats a destroyed instance as empty, so a new object
        // can take over.
        if (!(bool)current)
        {
            current = this;
            current.selectSource.clip = SfxManager.Instance().menuSelect;
            current.backSource.clip = SfxManager.Instance().menuBack;
            current.upDownSource.clip = SfxManager.Instance().menuUpDown;
            current.littlePopSource.clip = SfxManager.Instance().clickPop;
            current.menuOrchestra.clip = SfxManager.Instance().orchestra;
            // The volume is read only once here, so later changes to the setting do not reach
            // these sources.
            current.selectSource.volume = SfxManager.GetSoundVolume();
            current.backSource.volume = SfxManager.GetSoundVolume();
            current.upDownSource.volume = SfxManager.GetSoundVolume();
            current.littlePopSource.volume = SfxManager.GetSoundVolume();
            current.menuOrchestra.volume = SfxManager.GetSoundVolume();

        }
        else
        {
            print("Duplicate MenuAudioSource created. Destroying self...");
            // This removes the whole GameObject, not just this component.
            Destroy(this.gameObject);
        }
    }

    public static void PlayUpDown()
    {
        if (!current)
            print("no MenuAudioSource found");
        else
            current.upDownSource.Play();
    }
    public static void PlayBack()
    {
        if (!current)
            print("no MenuAudioSource found");
        else
            current.backSource.Play();
    }
    public static void PlaySelect()
    {
        if (!current)
            print("no MenuAudioSource found");
        else
            current.selectSource.Play();
    }
    public static void PlayLittlePop()
    {
        if (!current)
            print("no MenuAudioSource found");
        else
            current.littlePopSource.Play();
    }

    public static void PlayOrchestra()
    {
        if (!current)
            print("no MenuAudioSource found");
        else
            current.menuOrchestra.Play();
    }
}
