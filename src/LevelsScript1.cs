/*
 * Drives the level picker. Start unlocks the first opl+1 entries of levels from the saved "opl"
 * value, and Update raycasts from the main camera under the pointer. Pressing over a collider
 * tints its sprite gray. Releasing tints it white, loads the scene matched to its name and swaps
 * the bg child for loading.
 */
using UnityEngine;

public class LevelsScript1 : MonoBehaviour 
{
	public GameObject[] levels;
	private Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for an unset key, so a first run unlocks only levels[0]; opl = 2
		// unlocks indices 0 to 2.
		int opl = PlayerPrefs.GetInt("opl");//basedativo gia visitato
	for(int i=0;i<=opl;i++)
		{
			levels[i].GetComponent<SpriteRenderer>().color = Color.white;
			// Update's raycast only hits enabled colliders, so this is what makes a level
			// clickable.
			levels[i].GetComponent<BoxCollider>().enabled = true;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MenuScene");
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)){
	if(Input.GetMouseButtonUp(0))
 	{
		ButtonSelector(hit.collider.name,false);
		if(hit.collider.name == "1"){
			Application.LoadLevel("Level1");
		}
		if(hit.collider.name == "2"){
			Application.LoadLevel("Level 2");
		}
		if(hit.collider.name == "3"){
			Application.LoadLevel("Level 3");
		}
		if(hit.collider.name == "4"){
			Application.LoadLevel("Level 4");
		}
		if(hit.collider.name == "5"){
			Application.LoadLevel("Level 5");
		}
		if(hit.collider.name == "6"){
			Application.LoadLevel("Level 6");
		}
		if(hit.collider.name == "7"){
			Application.LoadLevel("Level 7");
		}
		 if(hit.collider.name == "8"){
			Application.LoadLevel("Level 8");
		}
		 if(hit.collider.name == "9"){
			Application.LoadLevel("Level 9");
		}
		 if(hit.collider.name == "10"){
			Application.LoadLevel("Level 10");
		}
		if(hit.collider.name == "back"){
			Application.LoadLevel("MenuScene");
		}
		// Runs on any release over a collider, even one whose name matches none of the checks
		// above.
		transform.FindChild("bg").gameObject.SetActive(false);
		transform.FindChild("loading").gameObject.SetActive(true);
 	}
			if(Input.GetMouseButtonDown(0))
 			{
				ButtonSelector(hit.collider.name,true);
 			}
		}
	}
		
	/// <summary>
	/// Tints the first active object with this name: gray while pressed, white on release.
	/// </summary>
	void ButtonSelector(string buttonName, bool pressed)
	{
	SpriteRenderer r = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
	if(pressed)
	{
 	r.color = Color.gray;
	}else{
		r.color = Color.white;
	}
		
	}
}
