/*
 * Set-up of the scene [0]Intro: GameSetup with the starting balances, Intro leading to the
 * garage, and a main camera that CameraPanning orbits round one point.
 */
using System.Collections.Generic;
using UnityEngine;

public static class IntroScene
{
	public static void Build() {
		GameObject setup = new GameObject("GameSetup");
		GameSetup gameSetup = setup.AddComponent<GameSetup>();
		gameSetup.money = 1000;
		gameSetup.gems = 20;

		GameObject intro = new GameObject("Intro");
		Intro introScript = intro.AddComponent<Intro>();
		introScript.nextScene = "[1]Garage";
		introScript.timeShowingIntro = 5;

		GameObject point = new GameObject("PanningPoint");
		Camera cam = SceneSetup.MainCamera(new Vector3(0f, 5f, -10f));
		CameraPanning panning = cam.gameObject.AddComponent<CameraPanning>();
		panning.points = new List<Transform> { point.transform };
	}
}
