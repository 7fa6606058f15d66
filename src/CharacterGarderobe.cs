/*
 * Shows one mask, body and pant variant chosen by saved PlayerPrefs indices and hides the rest; it
 * runs on Awake and can run again after the prefs change.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterGarderobe : MonoBehaviour
{
    [SerializeField] List<GameObject> masks = new List<GameObject>();
    [SerializeField] List<GameObject> bodys = new List<GameObject>();
    [SerializeField] List<GameObject> pants = new List<GameObject>();

    private void Awake()
    {
        UpdateCharacter();
    }

    public void UpdateCharacter()
    {
        Show(masks, PlayerPrefs.GetInt("G_Mask"));
        Show(bodys, PlayerPrefs.GetInt("G_Body"));
        Show(pants, PlayerPrefs.GetInt("G_Pant"));
    }

    void Show(List<GameObject> items, int index)
    {
        for (int i = 0; i < items.Count; i++)
        {
            // An unsaved key reads 0, so the first item shows; an index out of range hides every
            // item.
            items[i].SetActive(i == index);
        }
    }
}
