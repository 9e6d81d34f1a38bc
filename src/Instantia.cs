/*
 * Spawns a vase at this object's position every GameModel.delayTime seconds, once the first tap
 * has happened and while no game is over; isCreate keeps only one CreatePot running at a time.
 */
using UnityEngine;
using System.Collections;

public class Instantia : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isCreate && !GuiClass.isgameOver && ScreenPopUp.isTap)
		{
			isCreate=false;
			StartCoroutine(CreatePot());
		}
	}
	
	private bool isfirst;
	
	public GameObject	pot;
	
	private bool isCreate=true;
	
	IEnumerator CreatePot()
	{
		yield return new WaitForSeconds(GameModel.delayTime);
		// The int upper bound is excluded, so vase is 1, 2 or 3; the skin is set on the prefab
		// before Instantiate, so the new copy starts with it.
		int vase=Random.Range(1,4);
		if(vase==1)
		{
			pot.GetComponent<SkeletonAnimation>().initialSkinName="vase1";
		}
		else if(vase==2)
		{
			pot.GetComponent<SkeletonAnimation>().initialSkinName="vase2";
		}
		else if(vase==3)
		{
			pot.GetComponent<SkeletonAnimation>().initialSkinName="vase 3";
		}
		
		Instantiate (pot, transform.position,Quaternion.identity);
		isCreate=true;
	}
}
