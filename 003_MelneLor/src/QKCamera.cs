/*
 * Destroys its own GameObject at once when an object exists at the root path
 * /PTZCamera/SceneryCamera, checking once per frame until it appears.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QKCamera : MonoBehaviour {

	void Start () {
        StartCoroutine(func());
	}

    IEnumerator func()
    {
        while (GameObject.Find("/PTZCamera/SceneryCamera") == null)
            yield return null;

        DestroyImmediate(gameObject);
    }
}
