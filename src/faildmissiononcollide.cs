using UnityEngine;

public class faildmissiononcollide : MonoBehaviour {
	public GAMEStates states;
	// Use this for initialization
	void Start () {
	
	}
		/// <summary>
		/// Touching a "HeartDear"-tagged collider fails the mission through states.
		/// </summary>
		void OnCollisionEnter(Collision col)
		{
			if(col.collider.tag		=="HeartDear")
			{
				states.isfailed();
			}
			
	}	
	// Update is called once per frame
	void Update () {
	
	}
}
