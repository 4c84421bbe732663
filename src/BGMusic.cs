using UnityEngine;

public class BGMusic : MonoBehaviour {

    private static BGMusic instanceRef;

    /// <summary>
    /// Keeps one music object across scene loads; copies from later scenes are destroyed at once.
    /// </summary>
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
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
