using UnityEngine;

public class MoveToTaget : MonoBehaviour 
{
	public Transform target;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{


		transform.position=Vector3.MoveTowards(transform.position,target.position,Time.deltaTime*GameModel.speed);

		// Within one unit of its target the vase is removed; it costs a life unless it is tagged
		// breaked.
		if(Vector3.Distance(transform.position,target.position)<=1)
		{
			if(tag!="breaked")
			{
			GameModel.veselCounterEmpty++;
			}
			Destroy(this.gameObject);	
		}
	}

	// A hit breaks the vase and scores once; it flies on and costs no life at its target.
	void OnCollisionEnter(Collision collision)
	{
		if(tag!="breaked")
		{
			tag="breaked";
			GameModel.score++;
		}
	}
}
