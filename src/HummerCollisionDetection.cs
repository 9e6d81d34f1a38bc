using UnityEngine;

public class HummerCollisionDetection : MonoBehaviour 
{


	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Any collision destroys this object, whatever it hits.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log("my name  = "+name+"    ");
		Destroy(this.gameObject);
		
		if(collision.gameObject.name=="DeadEnd")
		{
		
			Destroy(this.gameObject);
		}
		
	}
}
