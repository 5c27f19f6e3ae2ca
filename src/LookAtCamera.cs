using UnityEngine;

public class LookAtCamera : MonoBehaviour {
	
	private Transform cam;
	// Use this for initialization
	void Start () {
		cam = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.LookAt(cam);
		transform.eulerAngles-=new Vector3(0,180,0);
	}
}
