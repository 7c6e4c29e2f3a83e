using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {
	Vector3 defpos;
	Vector3 defscale;
	Vector3 defrotaiion;
	// Use this for initialization
	void Start () {
		defscale=transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Overwrites the stored default with the current scale, where camopos restores it instead.
	/// </summary>
	public void cahngescale()
	{
		
		defscale=transform.localScale;
	
	
	}
}
