using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		StartCoroutine(Loading());
	}
	
	IEnumerator Loading () {
		UISprite loader = GetComponent<UISprite>();
		loader.fillAmount = 0;
		while( true ) {
   			loader.fillAmount += Time.deltaTime;
			if(loader.fillAmount >= 1) {
				loader.fillAmount = 0;
			}
	   		yield return null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
