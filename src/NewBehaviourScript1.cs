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
	/// Puts back the scale captured in Start, as camopos does.
	/// </summary>
	public void cahngescale()
	{
		
		transform.localScale=defscale;
	
	
	}
}
