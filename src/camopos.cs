using UnityEngine;

public class camopos : MonoBehaviour {
	public Vector3 defscale;
	// Use this for initialization
	void Start () {
		defscale=transform.localScale;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Puts back the scale captured in Start, undoing any later scaling.
	/// </summary>
	public void cahngescale()
	{
		
		transform.localScale=defscale;
		
		
	}
}
