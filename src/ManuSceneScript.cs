/*
 * Runs the main menu. Start restores normal time flow and requests interstitial ads. Update
 * raycasts from cam under the pointer and tints the hit sprite gray on press and white on release;
 * on release, "play" opens the level picker and "more" or "rate" open store pages.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {
		public Camera cam;
		RaycastHit hit;
		Ray ray;
	// Use this for initialization
	void Start () {
		// Time.timeScale carries over between scenes, so a timeScale of 0 left by an earlier scene
		// is undone here.
		Time.timeScale = 1;
		ChartboostSDK. Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		ChartboostSDK. Chartboost.
		showInterstitial(ChartboostSDK.CBLocation.Default);
		Ads_Manager.ADMOB_INT_REQUEST();
	}
	
	// Update is called once per frame
	void Update () {
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
			if(Input.GetMouseButtonUp(0))
 			{
				ButtonSelector(hit.collider.name,false);
				if(hit.collider.name == "play"){
					Application.LoadLevel("LevelsScene");
				}
				if(hit.collider.name == "more"){
					Application.OpenURL("market://search?q=pub:gartera+dev");
				}
				if(hit.collider.name == "rate"){
					Application.OpenURL("market://details?id=com.gartera.dev.animalwildhunting");
				}
 			}
			if(Input.GetMouseButtonDown(0))
 			{
				ButtonSelector(hit.collider.name,true);
 			}
		}
	}
	
	void ButtonSelector(string buttonName, bool pressed)
	{
		SpriteRenderer r = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(r!=null)
		{
			if(pressed)
			{
	 			r.color = Color.gray;
			}else{
				r.color = Color.white;
			}
		}
	}
}
