using UnityEngine;

/// <summary>
/// Holds the guns and the one in hand; Shoot and Zoom go to that one.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public Gun[] Guns;
	public int GunIndex;
	/// <summary>
	/// Puts the next gun in hand, the only one active.
	/// </summary>
	public void SwitchGun()
	{
		GunIndex=(GunIndex+1)%Guns.Length;
		for(int n=0;n<Guns.Length;n++)
		{
			Guns[n].gameObject.SetActive(n==GunIndex);
		}
	}
	public void Shoot()
	{
		Guns[GunIndex].Shoot();
	}
	public void Zoom()
	{
		Guns[GunIndex].Zoom();
	}
}
