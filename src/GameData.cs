/*
 * Holds data shared across scenes, such as card lists, level, game type and chosen cards, on one
 * persistent object. The first instance to wake is kept alive through scene loads, and any later
 * copy is destroyed at once.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class GameData : MonoBehaviour {

    public System.Collections.ArrayList upCards = new System.Collections.ArrayList();
    public System.Collections.ArrayList originCards = new System.Collections.ArrayList();
    /// <summary>
    /// Appended to gameType to form the scene name, e.g. "Classic" + 1 gives "Classic1".
    /// </summary>
    public int currentLevel = 1;
    public string gameType = string.Empty;
    public int difficult = 3;
    public int multiKill = 0;

    public bool firstBlood = true;
    public float playedTime = 0f;
    public bool authenticated = false;

    public string chosenHero = string.Empty;
    public string chosenCardHeroName = string.Empty;
    public GameObject chosenCard;
    public DateTime startGameTime;
    public double result = 0;

    /// <summary>
    /// Static, so the first instance is remembered across scene loads and later copies can detect
    /// it.
    /// </summary>
    private static GameData instanceRef;
    void Awake()
    {
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
