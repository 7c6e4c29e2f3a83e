/// <summary>
/// Buttons raycasting.
/// </summary>
using UnityEngine;
using System.Collections;
using ChartboostSDK;
/// <summary>
/// Each frame casts a ray from uicam through the mouse position. On a hit, pressing shades the hit
/// object's sprite gray, and releasing restores it to white and runs the action that matches the
/// collider's name.
/// </summary>
public class ButtonsRaycasting:MonoBehaviour
{
	GunHanddle gunHanddle;

	private Ray ray;
	private RaycastHit hit;
	public Camera uicam;
	public int totalbamb;
	public int i;
	public GameObject bombb;
	public GameObject animal;
	public AnimationClip idle;
	public AnimationClip walk;

	
	void Start ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.showInterstitial (CBLocation.Default);
		Ads_Manager.ADMOB_INT_REQUEST ();
	}
	void Update ()
	{
		// Input is ignored when the ray hits no collider, so a release away from every button
		// leaves a pressed button gray.
		ray =uicam.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{
			if(Input.GetMouseButtonUp(0))
			{
				// Un-shade
				ButtonSelector(hit.collider.name, false);
				// i counts released bombs. With totalbamb 3, only the first three BombRelease taps
				// pass this check and later taps do nothing.
				if(i<totalbamb)
				{
					if(hit.collider.name=="BombRelease")
					{
					print ("good");
					bombb.GetComponent<bomb>().instantiatebomb();
						
						// One second after a bomb, the animal plays idle and its EnemyAI is
						// disabled. At five seconds it plays walk and EnemyAI is enabled again.
						StartCoroutine("wait2sec");
						StartCoroutine("wait");
							i++;
					}
				}
				if(hit.collider.name=="rate")
				{
					Application.OpenURL("market://details?id=com.example.wildhunting");
				}
				if(hit.collider.name=="resume")
				{
					print ("sss");
								GetComponent<GAMEStates>().ispause(false);
					AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd();
					
				}
				if(hit.collider.name=="back")
				{
					print ("sss");
					Application.LoadLevel("MenuScene");
				}
				if(Input.GetKeyDown(KeyCode.F))
				{
					print ("sss");
				}
				
				if(hit.collider.name=="restart")
				{
					GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel(Application.loadedLevelName);
					
					// LoadLevel does not end this method, so the interstitial call still runs
					// after the scene load is requested.
					Ads_Manager.ShowInterstitial ();
				}
				if(hit.collider.name=="menu")
				{
					GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel("MenuScene");
					Ads_Manager.ShowInterstitial ();
				}
				if(hit.collider.name=="pause")
				{
					print ("pause");
					Ads_Manager.ShowInterstitial ();
					GetComponent<GAMEStates>().ispause(true);
				}				
				if(hit.collider.name=="next")
				{
					Ads_Manager.ShowInterstitial ();
					GetComponent<GAMEStates>().resetvalue();
					// Advances by build index, so scene 2 loads scene 3.
					Application.LoadLevel(Application.loadedLevel+1);
				}
			}
			if(Input.GetMouseButtonDown(0))
			{
				ButtonSelector(hit.collider.name, true);
			}
		}
	}
	
	IEnumerator  wait () {
		
		
		yield return new WaitForSeconds(5f);
		
		print ("good");
				// Both coroutines cross-fade by clip name, so idle and walk must be clips on the
				// animal's Animation component.
				animal.GetComponent<Animation>().CrossFade(walk.name);
				animal.GetComponent<EnemyAI>().enabled=true;
	}
	IEnumerator  wait2sec () {
		
		
		yield return new WaitForSeconds(1f);
		
		print ("good");
		animal.GetComponent<Animation>().CrossFade(idle.name);
		animal.GetComponent<EnemyAI>().enabled=false;
	}
	void ButtonSelector(string buttonName, bool pressed)
	{
		// The button is found again by name, so the hit object's name must match an existing
		// object. The null check covers only a missing SpriteRenderer.
		SpriteRenderer r = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(r != null)
		{
			if(pressed)
			{
				r.color=Color.gray;
			}else
			{
				r.color=Color.white;
				
			}
			
		}
	}
}
