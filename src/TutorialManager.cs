/*
 * Shows the tutorial hints on the race UI: the steering hint when the tutorial race starts, and the
 * nitro hint in its place once nitro is unlocked.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

	public GameObject steerHint;
	public GameObject nitroHint;

	public void InitRace () {
		steerHint.SetActive(true);
	}

	public void UnlockNitro () {
		steerHint.SetActive(false);
		nitroHint.SetActive(true);
	}
}
