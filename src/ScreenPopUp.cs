using UnityEngine;
using System;

public class ScreenPopUp : MonoBehaviour {

	public static bool isTap=false;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// && binds tighter than ||, so a touch that begins passes even after isTap is set.
		if(Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began || Input.GetMouseButtonUp(0) && !isTap)
		{
			
			// The very first tap shows the instructions and clears FirstPlay. A later tap starts
			// the bonus and life clocks and hides this prompt.
			if(PlayerPrefs.GetInt("FirstPlay",1)==1)
			{   
				TextMesh tx=this.gameObject.GetComponent<TextMesh>();
				tx.text="Swipe the Connen toward  moving Idol";
				tx.fontSize=500;
				this.gameObject.animation.Play("TextAnimation");
	       		PlayerPrefs.SetInt("FirstPlay",0);
				GoogleMobileAdsDemoScript.isbanner=true;
			}
			else
			{
				isTap=true;
				BonusLevel.StartTime=DateTime.Now;
				Lives.startTimeLives=DateTime.Now;
				Debug.Log("Start Time  "+BonusLevel.StartTime);
				gameObject.SetActive(false);
			}
		
		}
	}
	void DeActiveMe()
	{
		gameObject.SetActive(false);
	}
}
