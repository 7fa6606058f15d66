/*
 * Keeps at most one level object active at a time, reachable through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelChanger : MonoBehaviour
{
    public static LevelChanger instance;
    [SerializeField] List<GameObject> levels = new List<GameObject>();
    int currentLevel = -1;

    private void Awake()
    {
        instance = this;
    }

    public void ChangeLevel()
    {
        // Cycles from -1: the first call shows level 0, and with 3 levels the order is 0, 1, 2, 0.
        // An empty list makes the modulo throw DivideByZeroException.
        currentLevel = (currentLevel + 1) % levels.Count;
        ShowLevel(currentLevel);
    }

    public void MainMenu()
    {
        // Index -1 hides every level but leaves currentLevel as it was, so the next ChangeLevel
        // continues the cycle.
        ShowLevel(-1);
    }

    void ShowLevel(int index)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            levels[i].SetActive(i == index);
        }
    }
}
