/*
 * Each obstacle-tagged collider entering the trigger is hidden. The player adds CoinsMultiplier to
 * CollectedCoins and plays a sound; others play it only when on screen.
 */
using UnityEngine;

public class CoinsTriggerManager : MonoBehaviour {
	
	private Camera cam;
	public bool isPlayer = false;
	// Use this for initialization
	void Start () {
		cam = Camera.main;
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.tag == "obstacle" || col.tag == "obstacle2") {
			InsideCamera();
			col.gameObject.SetActive(false);
			
			if(isPlayer) {
				GameManager.Progress.CollectedCoins += GameManager.Progress.CoinsMultiplier;
				AudioManager.Play2D("Coins");
			}
			else {
				if(InsideCamera())
					AudioManager._Play2D("Coins");
			}
		}
	}
	/// <summary>
	/// True when viewport x and y lie within 0 to 1 and z is at or above 0, meaning in front of the
	/// camera.
	/// </summary>
	private bool InsideCamera() {
		Vector3 view = cam.WorldToViewportPoint(this.transform.position);
		if(view.x>=0 && view.y>=0 && view.x<=1 && view.y<=1 && view.z>=0)
			return true;
		else
			return false;
	}
}
