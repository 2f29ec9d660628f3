/*
 * When a collider whose root is tagged "TTP" first enters this trigger, shows the attached-tractor
 * image and starts a two-second half-speed slow motion; in Level3 it also releases the MAIN
 * object's steering, reverse and accelerator inputs and shows the text and backdrop. The once flag
 * blocks repeats, and turn_it_off hides the image and text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Attach_Tutorial_Script : MonoBehaviour {
	public GameObject image_of_attached_tractor;
	public GameObject text_display;
	public GameObject back_bg;
	bool once=false;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag=="TTP" && once==false){
			once=true;
			image_of_attached_tractor.SetActive(true);
			//for clearing the controls
			if(Application.loadedLevelName=="Level3")
			{
				GameObject.Find("MAIN").SendMessage("SteerRightUp");
				GameObject.Find("MAIN").SendMessage("SteerLeftUp");
				GameObject.Find("MAIN").SendMessage("ReverseUp");
				GameObject.Find("MAIN").SendMessage("AcceleratorUp");
			}
			if(Application.loadedLevelName=="Level3")
			{
				text_display.SetActive(true);
				back_bg.SetActive(true);
			}
			StartCoroutine(slowmotion());
		}
	}
	IEnumerator slowmotion()
	{
		Time.timeScale=0.5f;
		// WaitForSeconds counts scaled time, so at 0.5 this lasts about four real seconds.
		yield return new WaitForSeconds(2);
		Time.timeScale=1f;
		if(Application.loadedLevelName=="Level3")
		{
			back_bg.SetActive(false);
		}
	}
	public void turn_it_off()
	{
		image_of_attached_tractor.SetActive(false);
		text_display.SetActive(false);
	}
}
