using UnityEngine;

public class ggg : MonoBehaviour {
	public AnimationClip die;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The P key plays the die clip with no other effect.
		if(Input.GetKeyDown(KeyCode.P))

{
	GetComponent<Animation>().CrossFade(die.name);
}
	}
}
