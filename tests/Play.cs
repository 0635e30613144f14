using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game through the example's session, as a player types it.
/// </summary>
public abstract class Play {
	protected readonly Session session;

	protected Play(){
		GamePlayManager.isGamePaused = false;
		GamePlayManager.playerHealth = 100;
		session = new Session();
	}

	/// <summary>
	/// Carries out the lines and returns what they printed.
	/// </summary>
	protected string Do(params string[] lines){
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try{
			foreach(string line in lines){ session.Do(line); }
		}finally{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>
	/// Opens the stage on the level-selection screen, picks it and waits for GamePlay.
	/// </summary>
	protected void Stage(int stage){
		Do("set SelectedMission " + ((stage - 1) / 10 + 1), "set TotalUnlockLevels " + (stage + 1),
		   "click Level_" + stage + " LevelClicked", "wait 2.1", "wait 0.1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	protected static GameObject Find(string name){ return GameObject.Find(name); }

	protected static int Count(string name){ return Engine.Objects.Count(g => g.name == name && g.activeInHierarchy); }

	protected static string[] UnderRoot(){
		return UnityEngine.Object.FindObjectOfType<UIRoot>().transform.Children().Select(t => t.gameObject.name).ToArray();
	}

	protected static GamePlayManager Manager { get { return UnityEngine.Object.FindObjectOfType<GamePlayManager>(); } }
	protected static GamePlayUI UI { get { return UnityEngine.Object.FindObjectOfType<GamePlayUI>(); } }
	protected static LevelSelection Selection { get { return UnityEngine.Object.FindObjectOfType<LevelSelection>(); } }
}
