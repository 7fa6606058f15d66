/*
 * Single shared settings holder: a blur flag plus an event that listeners subscribe to.
 */
using UnityEngine.Events;

public class GameSettings
{
    public static GameSettings Instance = new GameSettings();
    public bool blur = true;
    public UnityEvent updateSettings = new UnityEvent();
}
