/*
 * Persistent driver of the state machine: one instance survives level loads, forwards Unity's
 * Update and OnGUI to the active IStateBase, and lets states replace themselves through
 * SwitchState. On start it enters the main menu and signs in to Google Play Games, recording
 * success in GameData.
 */
using UnityEngine;
using Assets.Scripts.Interfaces;
using GooglePlayGames;
public class StateManager : MonoBehaviour
{
    #region Variables CLASSIC	
    private IStateBase activeState;
    #endregion
    public GameData gameDataRef;

    #region Properties
    private static StateManager instanceRef;
    #endregion

    #region MonoClass
    void Awake()
    {
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A copy brought in by reloading a scene is destroyed, so only the first manager and
            // its GameData survive.
            DestroyImmediate(gameObject);
        }
    }
    void Start()
    {
        activeState = new Assets.Scripts.States.StateMainMenu(this);
        gameDataRef = GetComponent<GameData>();
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
        Social.localUser.Authenticate((bool success) =>
        {
            // handle success or failure
            if (success)
            {
                gameDataRef.authenticated = true;
            }
        });
    }
    void Update()
    {
        if (activeState != null)
        {
            activeState.StateUpdate();
        }
    }
    #endregion

    #region GUI

    void OnGUI()
    {
        if (activeState != null)
        {
            activeState.ShowIt();
        }

    }
    #endregion
    public void SwitchState(IStateBase newState)
    {
        // No exit hook runs; each state does its setup in its constructor.
        activeState = newState;
    }
    public void Restart ()
    {
        Destroy(gameObject);
        Application.LoadLevel("Classic1");
    }
}
