/*
 * Sets which level buttons can be pressed, for the normal and the Halloween level lists. All
 * buttons under both containers are disabled first. Then the first OpenedLevels+1 and
 * HOpenedLevels+1 children are enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour
{
    [SerializeField]
    private GameObject levelsContent;
    [SerializeField]
    private GameObject halloweenLevels;

    private void Awake() {
        // Closing must come first, or buttons from earlier unlock states would stay enabled.
        CloseLevels();
        LoadLevels();
    }

    public void LoadLevels() {
        // With no saved value GetInt returns 0, so the first level is always open.
        int openedLevels = PlayerPrefs.GetInt("OpenedLevels");
        // E.g. OpenedLevels 2 enables children 0, 1 and 2. A count past the last child makes
        // GetChild throw.
        for(int i =0; i < openedLevels+1; i++) {
            Transform level = levelsContent.transform.GetChild(i);
            level.GetComponent<Button>().interactable = true;
        }

        int hopenedLevels = PlayerPrefs.GetInt("HOpenedLevels");
        for (int i = 0; i < hopenedLevels + 1; i++) {
            Transform level = halloweenLevels.transform.GetChild(i);
            level.GetComponent<Button>().interactable = true;
        }
    }

    public void CloseLevels() {
        int levels = levelsContent.transform.childCount;
        for (int i = 0; i < levels; i++) {
            Transform level = levelsContent.transform.GetChild(i);
            level.GetComponent<Button>().interactable = false;
        }


        int levels2 = halloweenLevels.transform.childCount;
        for (int i = 0; i < levels2; i++) {
            Transform level = halloweenLevels.transform.GetChild(i);
            level.GetComponent<Button>().interactable = false;
        }
    }
}
