/*
 * Drives a QKNodeClient from Unity, updating it every frame and disposing it on destroy.
 */
using MonoEX;
using UnityEngine;

public class CMQKNodeClient : MonoBehaviour
{
	public readonly QKNodeClient ClientHandel = MemoryManage.Create<QKNodeClient>(new QKNodeClient());

	private void OnDestroy()
	{
		ClientHandel.Dispose();
	}

	private void Update()
	{
		ClientHandel.Update();
	}
}
