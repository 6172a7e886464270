/*
 * Keeps its GameObject alive across scene loads once Start runs.
 */
using UnityEngine;

public class CMDontDestroy : MonoBehaviour
{
	private void Start()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}
}
