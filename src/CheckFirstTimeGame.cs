/*
 * Shows the canvas, swaps in the second tractor and pauses time when the scene starts again after
 * a first visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckFirstTimeGame : MonoBehaviour {
    public static bool visited;
    public GameObject tractor;
    public GameObject tractor2;
    public GameObject canvas;

    // Use this for initialization
    void Start () {
        if (visited)
        {
            canvas.SetActive(true);
            tractor.SetActive(false);
            tractor2.SetActive(true);
            tractor2.transform.localPosition = new Vector3(846.72f, 28.05f, -494.85f);
            Time.timeScale = 0;
        }       
        // Set after the check, so only later starts pause.
        visited = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}


}
