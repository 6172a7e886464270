/*
 * Plays a splash video from the dynamic data folder using the VideoPlayer on this object. Start
 * plays the local file if it exists; otherwise it downloads the file from streaming assets.
 * OnFinish writes the downloaded bytes through FileSystem and plays once the player's url exists.
 */
using UnityEngine;
using UnityEngine.Video;
using System.Collections;
using System.IO;

public class VideoPlayerUrl : MonoBehaviour
{
	public VideoPlayer m_VP;

	public string url = "http://127.0.0.1:80/korea";

	private void Start()
	{
		m_VP = base.gameObject.GetComponent<VideoPlayer>();
		m_VP.source = VideoSource.Url;
		m_VP.url = FileSystem.DynPath + "/pack_res/splash.mp4";
		if (!File.Exists(m_VP.url))
		{
			CFileDownload.Start(Application.streamingAssetsPath + "/pack_res/splash.mp4", OnFinish, OnProgress, false);
		}
		else
		{
			m_VP.Play();
		}
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// OnEnable runs before Start, so m_VP may still be null here.
		if (m_VP != null && File.Exists(m_VP.url))
		{
			m_VP.Play();
		}
	}

	private void OnFinish(WWW www)
	{
		if (www.isDone)
		{
			FileSystem.WriteFile("splash.mp4", www.bytes);
			if (File.Exists(m_VP.url))
			{
				m_VP.Play();
			}
		}
	}

	private IEnumerator CoStartPlay()
	{
		while (true)
		{
			if (m_VP != null && File.Exists(m_VP.url))
			{
				m_VP.Play();
				break;
			}
			yield return null;
		}
		yield return null;
	}

	private void OnProgress(float value)
	{
	}
}
