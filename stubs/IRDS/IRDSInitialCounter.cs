// Stand-in for the racing package's IRDSInitialCounter: once the main camera's IRDSCarCamera stops
// being free, shows "3", "2", "1" a second each in the GUIText of "InitialCounting" (in colour FE),
// then lets the race run and raises each car's race start.
using UnityEngine;
using System.Collections;

public class IRDSInitialCounter : MonoBehaviour
{
	public Color FE = Color.white;

	GUIText text;
	bool wasFree;
	bool counting;

	public void applyModifications(Vector2 offset)
	{
		if (text != null)
		{
			text.color = FE;
		}
	}

	void Update()
	{
		if (counting || Camera.main == null)
		{
			return;
		}
		IRDSCarCamera carCamera = Camera.main.GetComponent<IRDSCarCamera>();
		if (carCamera.forceFreeCamera)
		{
			wasFree = true;
		}
		else if (wasFree)
		{
			counting = true;
			StartCoroutine(Count());
		}
	}

	IEnumerator Count()
	{
		text = GameObject.Find("InitialCounting").GetComponent<GUIText>();
		text.enabled = true;
		for (int i = 3; i > 0; i--)
		{
			text.text = i.ToString();
			applyModifications(Vector2.zero);
			yield return new WaitForSeconds(1f);
		}
		text.text = "";
		text.enabled = false;
		IRDSStatistics.SetCanRace(true);
		foreach (IRDSCarControllerAI car in IRDSStatistics.Drivers())
		{
			car.RaceStart();
		}
	}
}
