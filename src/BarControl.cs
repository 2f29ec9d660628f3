/*
 * Each frame shrinks the bar filler's x scale by 5 times CountMeshes.count until it reaches zero
 * or below.
 */
using UnityEngine;

public class BarControl : MonoBehaviour {
	public GameObject BarFiller;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(BarFiller.transform.localScale.x <=0)
		{
			// Keeps the scale unchanged, so an overshoot stays negative, e.g. 3 minus 5 leaves -2.
			BarFiller.transform.localScale=new Vector3(BarFiller.transform.localScale.x,BarFiller.transform.localScale.y,BarFiller.transform.localScale.z);
		}
		else{
			BarFiller.transform.localScale=new Vector3(BarFiller.transform.localScale.x-5*CountMeshes.count,BarFiller.transform.localScale.y,BarFiller.transform.localScale.z);
		}
	}
}
