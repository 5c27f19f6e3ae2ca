using UnityEngine;

public class CoinsBlockManager : MonoBehaviour {
	
	public GameObject obj;
	
	// Use this for initialization
	void Awake () {
		MeshRenderer[] allChildren = this.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer child in allChildren) {
		    child.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
