/*
 * One shared static GameProgress instance, replaceable through its setter.
 */
using System;
using UnityEngine;

public static class GameManager
{
    private static GameProgress progress = new GameProgress();
    public static GameProgress Progress { get { return progress; } set { progress = value; } }
}
