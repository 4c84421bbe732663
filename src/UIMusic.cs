/*
 * Keeps a single UI sound object alive across level loads, destroying duplicates, so states can
 * find it by name.
 */
using UnityEngine;

public class UIMusic : MonoBehaviour {
    #region Variables CLASSIC
    private static UIMusic instanceRef;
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
            DestroyImmediate(gameObject);
        }
    }
    void Start()
    {
        
    }
    void Update()
    {
       
    }
    #endregion
}
