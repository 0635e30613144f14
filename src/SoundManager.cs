using UnityEngine;

/// <summary>
/// Plays the interface sounds; the buttons' scripts send it "Btn_Click".
/// </summary>
public class SoundManager : MonoBehaviour {
	
	public AudioClip btnClick;
	
	void Btn_Click(){
		GetComponent<AudioSource>().PlayOneShot(btnClick);
	}
}
