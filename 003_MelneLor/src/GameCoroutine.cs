/*
 * Lets code without a MonoBehaviour of its own start and stop coroutines by running them on the
 * shared GameLoop.Single object.
 */
using System;
using System.Collections;
using UnityEngine;


public static class GameCoroutine
{
	public static Coroutine StartCoroutine(IEnumerator coroutine)
	{
		return GameLoop.Single.StartCoroutine(coroutine);
	}

	/// <summary>
	/// Unity stops only a coroutine that was started with this same IEnumerator instance.
	/// </summary>
	public static void StopCoroutine(IEnumerator coroutine)
	{
		GameLoop.Single.StopCoroutine(coroutine);
	}
}
