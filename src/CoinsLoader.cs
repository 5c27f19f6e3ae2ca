using UnityEngine;

public class CoinsLoader : MonoBehaviour {
	
	public GameObject palomita;
	private UISprite sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<UISprite>();
		sprite.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		sprite.fillAmount = GameManager.Progress.CollectedCoins / GameManager.Progress.CoinsToCollect;
		
		if(sprite.fillAmount >= 1 && !palomita.activeSelf) {
			palomita.SetActive(true);
			iTween.PunchScale(palomita, new Vector3(1.02f, 1.02f, 1), 1);
		}
	}
}
