// Stand-in for the FPS gun kit's GunHanddle and Gun: switching, shot counting and zoom, no
// models, effects or ammunition.
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public Gun[] Guns;
	public Gun CurrentGun;

	/// <summary>
	/// Shows Guns[index] and hides the others; usable before Start.
	/// </summary>
	public void SwitchGun(int index){
		for(int i = 0; i < Guns.Length; i++){
			Guns[i].gameObject.SetActive(i == index);
		}
		CurrentGun = Guns[index];
	}

	public void Shoot(){
		CurrentGun.shots++;
	}

	/// <summary>
	/// Narrows the main camera's view while zooming, back to 40 when not.
	/// </summary>
	public void Zoom(){
		CurrentGun.Zooming = !CurrentGun.Zooming;
		Camera.main.fieldOfView = CurrentGun.Zooming ? 20 : 40;
	}
}

public class Gun : MonoBehaviour {
	public bool Zooming;
	public int shots;
}
