using UnityEngine;

/// <summary>
/// The bullet's script: counts hits on the hearts of the animals.
/// </summary>
public class AS_Bullet : MonoBehaviour {
	public static int heartshot;
	public static int heartshot1;
	public static int heartshot2;
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag=="Heart")
		{
			heartshot++;
		}
		if(col.collider.tag=="Heart1")
		{
			heartshot1++;
		}
		if(col.collider.tag=="Heart2")
		{
			heartshot2++;
		}
	}
}
