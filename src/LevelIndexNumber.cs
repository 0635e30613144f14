/*
 * Sits on a level button and passes its levelNumber to the scene's LevelSelection, which decides
 * whether that level loads.
 */
using UnityEngine;

public class LevelIndexNumber : MonoBehaviour {
	
	LevelSelection _refLevelSelection;
	public int levelNumber;
	
	// Use this for initialization
	void Start () {
		_refLevelSelection = FindObjectOfType(typeof(LevelSelection)) as LevelSelection;
	}
	
	public void LevelClicked(){
		if(_refLevelSelection!=null){
			_refLevelSelection.LevelClicked(levelNumber);
		}
	}
}
