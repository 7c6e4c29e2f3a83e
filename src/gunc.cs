/*
 * Shares static counters with Gun: on any frame where shotsFired has reached five, the Gun on this
 * object is disabled and both counters are zeroed. Clicks are raycast from uicam and matched by
 * collider name. The thermal view runs as two coroutines started together. At 2 seconds the
 * hearts, blindscreen and green tint appear and cammove hides; at 10 seconds all of them hide and
 * the tint turns gray.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Gun controls. Disables Gun once Gun.shotsFired reaches 5, re-enables it on Reload and runs the
/// thermal view once.
/// </summary>
public class gunc : MonoBehaviour {
	GunHanddle gunHanddle ;
	public Transform changetxcher1;
	public Transform changetxcher2;
	public Transform changetxcher3;
		 Ray ray;
		 RaycastHit hit;
	public Camera uicam;
	public camopos campos;
	public int i=1;
	public GameObject cammove;
	public GameObject blindscreen;
	public GameObject Heart1;
	public GameObject Heart2;
	public GameObject Heart3;
	// Use this for initialization
	public static bool isreload;
	void Start () {
		// isreload is static, so it keeps its value across scene loads until cleared here.
		isreload=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Gun.shotsFired >= 5)
		{
			GetComponent<Gun>().enabled=false;
		print("ok");
			Gun.shotsFired=0;
			Gun.roundsLeft=0;
		}
		ray=uicam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			
		
		if (Input.GetMouseButtonDown(0))
		{
			if(hit.collider.name=="Reload")
			{
				print ("kk");
				GetComponent<Gun>().enabled=true;
				isreload=true;
				Gun.shotsFired=0;
				// Reload sets shotsFired to 0 and roundsLeft to 5 along with re-enabling Gun.
				Gun.roundsLeft=5;
				
			}
			if(hit.collider.name=="zoom")
			{
				print ("zoom");
	
			}
			if(hit.collider.name=="fire")
			{
				print ("fire");
	
			}
			if(hit.collider.name=="Thermal" && i==1)
			{
				
				
				
				cammove.SetActive(true);
				cammove.GetComponent<TweenScale>().enabled=true;
				StartCoroutine("wait");
				StartCoroutine("waitofscreen");
				// Moving i off 1 keeps the Thermal branch from starting the coroutines again.
				i=2;
				
			}
			
		}
		}
	}
	IEnumerator wait()
	{
			yield return new WaitForSeconds(2);
			Heart1.SetActive(true);
		Heart2.SetActive(true);
		Heart3.SetActive(true);
		blindscreen.SetActive(true);
		// Only the first material of each renderer is tinted, and the green stays until
		// waitofscreen sets gray.
		changetxcher1.GetComponent<Renderer>().materials[0].color=Color.green;
		changetxcher2.GetComponent<Renderer>().materials[0].color=Color.green;
		changetxcher3.GetComponent<Renderer>().materials[0].color=Color.green;
		cammove.SetActive(false);
		cammove.GetComponent<TweenScale>().enabled=false;
		}
	
		IEnumerator waitofscreen()
		{
		yield return new WaitForSeconds(10);
		blindscreen.SetActive(false);
		cammove.SetActive(false);
			Heart1.SetActive(false);
		Heart2.SetActive(false);
		Heart3.SetActive(false);
		changetxcher1.GetComponent<Renderer>().materials[0].color=Color.gray;
		changetxcher2.GetComponent<Renderer>().materials[0].color=Color.gray;
		changetxcher3.GetComponent<Renderer>().materials[0].color=Color.gray;
		cammove.GetComponent<TweenScale>().enabled=false;
		
	}

		}
