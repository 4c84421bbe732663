using UnityEngine;

public class HUDControl : MonoBehaviour {

    private double result = 0;

    public double Result
    {
        get { return this.result; }
        set { this.result = value; }
    }

	// Use this for initialization
	void Start () {
        result = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Draws the value pushed by MainControl.ShowResult, the seconds taken to clear the board.
    /// </summary>
    void OnGUI()
    {
        GUI.Label(
            new Rect(0, 0, 80, 20),
            "Result :" + result
            );
        print(result);
    }
}
