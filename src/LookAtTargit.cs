/*
 * Turns this object toward the aim marker that Shooter stores in target, copies that rotation to
 * connenFake and puts its negated quaternion y into connen's z; errors, such as an unset target,
 * are only logged.
 */
using UnityEngine;
using System;

public class LookAtTargit : MonoBehaviour 
{

	public static GameObject		target;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		try
		{
			transform.LookAt(target.transform.position);
			Quaternion targetRot=connen.rotation;
			Quaternion connenFakeRot=transform.rotation;
			connenFake.rotation=connenFakeRot;
			 targetRot.z=-connenFakeRot.y;
			
			connen.rotation=targetRot;
		}
		catch(Exception e)
		{
			Debug.Log(e.Message);
		}
		
	}
	
	public Transform	connen;
	public Transform 	connenFake;
}
