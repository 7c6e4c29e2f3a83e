/*
 * Counts time down while GAMEStates.ispauseActive is false and shows it as minutes, seconds and
 * hundredths; e.g. 125.5 shows 02:05:50. At zero or below it calls isfailed on this object's
 * GAMEStates.
 */
using UnityEngine;

public class timerscript : MonoBehaviour {
	public TextMesh timetext;
		public float time;
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
		
		if(GAMEStates.ispauseActive==false)
		{
			
		time  -= Time.deltaTime;
		 int minute = (int)time/60;
        int sec= (int)time%60;
		int milliSeconds=(int)(time*100)%100;
		 
		 if(time>0)
		 {
		 timetext.text = string.Format("{0:00}:{1:00}:{2:00}", minute, sec,milliSeconds);
		 }
		 else
		 {
		 	gameObject.GetComponent<GAMEStates>().isfailed();
		 }
	}
		}
	}
