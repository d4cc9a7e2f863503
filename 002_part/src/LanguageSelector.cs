/*
 * Steps through LocalizationManager's language list and shows the current name. Each change saves
 * the index, switches the language and asks the localizationTextLoader objects found at Awake to
 * refresh their text. The index clamps at both ends instead of wrapping.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class languageSelector : MonoBehaviour
{
    public TextMesh display;
    public int index;
    private localizationTextLoader[] textSetters;

    public virtual void Awake()
    {
        // Clamps a saved index to the last language: saved 4 with 3 languages gives 2.
        index = Mathf.Min(LocalizationManager.Instance().GetSavedLanguageIndex(), Extensions.get_length(LocalizationManager.Instance().GetLanguageList()) - 1);
        display.text = GetCurrentLanguageName();
        // Loaders are collected once here, so only objects found at Awake are refreshed by
        // LoadLanguage.
        textSetters = (localizationTextLoader[]) FindObjectsOfType(typeof(localizationTextLoader));
    }

    public virtual void OnDestroy() => LocalizationManager.SaveNewIndex(index);

    public virtual void Next() => LoadLanguage(Mathf.Min(index + 1, Extensions.get_length(LocalizationManager.Instance().GetLanguageList()) - 1));

    public virtual void Previous() => LoadLanguage(Mathf.Max(index - 1, 0));

    string GetCurrentLanguageAddress() => LocalizationManager.Instance().GetLanguageList()[index].address;

    string GetCurrentLanguageName() => LocalizationManager.Instance().GetLanguageList()[index].name;

    void LoadLanguage(int newIndex)
    {
        if (newIndex != index)
        {
            index = newIndex;
            display.text = GetCurrentLanguageName();
            LocalizationManager.SaveNewIndex(index);
            LocalizationManager.Instance().SwitchLanguage(GetCurrentLanguageAddress());
            for (int i = 0; i < Extensions.get_length(textSetters); i++) textSetters[i].SetTextToCurrentLanguage();
        }
    }

    public virtual void Main() {}
}
