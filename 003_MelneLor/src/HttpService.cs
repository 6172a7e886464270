/*
 * Keeps a static list of sent requests. Each frame that a HttpService component is active, it
 * completes the finished ones: listeners run first, then the WWW is released and the request is
 * removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class HttpService : MonoBehaviour
{
	public static void Send(string url, OnHttpRequestFinish onFinish)
	{
		HttpService.Send(url, null, onFinish);
	}

	public static void Send(string url, byte[] data, OnHttpRequestFinish onFinish)
	{
		HttpRequest httpRequest = MemoryManage.Create<HttpRequest>(new HttpRequest(url, data));
		httpRequest.AddListener(onFinish);
		HttpService.Send(httpRequest);
	}

	public static void Send(HttpRequest request)
	{
		request.Send();
		HttpService.mRequests.Add(request);
	}

	private void Update()
	{
		if (HttpService.mRequests.Count != 0)
		{
			// Walks backwards so that RemoveAt does not shift entries still to be visited.
			for (int i = HttpService.mRequests.Count - 1; i >= 0; i--)
			{
				if (HttpService.mRequests[i].Finished)
				{
					HttpService.mRequests[i].NotifyFinished();
					HttpService.mRequests[i].Release();
					HttpService.mRequests.RemoveAt(i);
				}
			}
		}
	}

	private static readonly List<HttpRequest> mRequests = new List<HttpRequest>();
}
