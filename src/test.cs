using UnityEngine;

public class test : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only logs hits from "Heart"-tagged colliders.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag =="Heart")
		 {
			print ("success");
		}
		
	}
	public void Reset()
	{
		
	}
}
