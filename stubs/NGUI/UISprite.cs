// Stand-in for NGUI's UISprite: a widget that shows a named sprite, filled in part by fillAmount.
public class UISprite : UIWidget {
	public string spriteName = string.Empty;
	public float fillAmount = 1f;
}
