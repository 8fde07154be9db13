// Stand-in for the NGUI widgets that the menus and the HUD use: only the members the files call.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	public override string ToString() { return "UILabel \"" + text + "\" alpha " + color.a; }
}

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
	public override string ToString() { return "UISprite fill " + fillAmount; }
}

public class UIButton : MonoBehaviour {
	public string normalSprite = "";
	public override string ToString() { return "UIButton sprite " + normalSprite; }
}

public class TypewriterEffect : MonoBehaviour { }
