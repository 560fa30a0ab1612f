/*
 * Holds static game-state events and a shared list of spawned objects; each trigger method raises
 * its event only when it has subscribers. Starting a game wipes pause and resume handlers, and
 * game over destroys every tracked object before its handlers run.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    // The various game events that can be triggered.
    public delegate void GameEvent();

    public static event GameEvent OnGameStart;
    public static event GameEvent OnStartGamePlay;
    public static event GameEvent OnGameOver;
    public static event GameEvent OnPause;
    public static event GameEvent OnResume;

    // List to store objects that should be destroyed when a scene is reloaded.
    private static List<GameObject> ActiveObjects = new List<GameObject>();

    public static List<GameObject> ActiveObjectList
    {
        get { return ActiveObjects; }
    }

    public static void OnGameStartTrigger()
    {
        if (OnGameStart != null)
        {
            // Handlers must subscribe to pause and resume again after each start, since this
            // clears them; it is skipped when OnGameStart has no subscribers.
            OnPause = null;
            OnResume = null;
            OnGameStart();
        }
    }

    public static void OnStartGamePlayTrigger()
    {
        if (OnStartGamePlay != null)
        {
            OnStartGamePlay();
        }
    }

    public static void OnPauseTrigger()
    {
        if (OnPause != null)
        {
            OnPause();
        }
    }

    public static void OnResumeTrigger()
    {
        if (OnResume != null)
        {
            OnResume();
        }
    }

    public static void OnGameOverTrigger()
    {
        if (OnGameOver != null)
        {
            // Tracked objects are only destroyed and cleared when OnGameOver has subscribers;
            // otherwise the list keeps them.
            foreach (GameObject go in ActiveObjectList)
            {
                if (go != null)
                {
                    Destroy(go);
                }
            }
            ActiveObjectList.Clear();

            OnGameOver();
        }
    }
}
