// Stand-in for the NGUI interface kit: only the widgets' values the scripts set, nothing drawn.
using UnityEngine;

public class UIRoot : MonoBehaviour { }

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIButton : MonoBehaviour {
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
}

/// <summary>
/// Turns its transform a little every frame while enabled.
/// </summary>
public class TweenRotation : MonoBehaviour {
	public float degreesPerSecond = 720;

	void Update(){
		transform.localRotation = transform.localRotation * Quaternion.Euler(0, 0, degreesPerSecond * Time.deltaTime);
	}
}
