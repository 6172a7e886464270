/*
 * Measures the frame rate by counting GameLoop update callbacks over a time window, and draws the
 * latest value as red size-30 text through OnGUI.
 */
using UnityEngine;

public class CMShowFPS : MonoBehaviour
{
	private double lastInterval;

	private int frames;

	private float currFPS;

	public float updateInterval = 0.5f;

	private void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	private void OnEnable()
	{
		GameLoop.RegUpdate(IUpdate);
	}

	private void IUpdate()
	{
		frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > lastInterval + updateInterval)
		{
			// Averages over the whole window: 30 frames counted across 0.52 s since lastInterval
			// gives 57.69, shown with two decimals; the counter and window start then reset.
			currFPS = (float)((double)frames / ((double)realtimeSinceStartup - lastInterval));
			frames = 0;
			lastInterval = realtimeSinceStartup;
		}
	}

	private void OnGUI()
	{
		GUI.backgroundColor = Color.black;
		GUI.color = Color.red;
		GUIStyle gUIStyle = MemoryManage.Create<GUIStyle>(new GUIStyle());
		gUIStyle.normal.background = null;
		gUIStyle.normal.textColor = new Color(1f, 0f, 0f);
		gUIStyle.fontSize = 30;
		GUILayout.Label("FPS:" + currFPS.ToString("f2"), gUIStyle);
	}

	private void OnDestroy()
	{
		GameLoop.UnRegUpdate(IUpdate);
	}
}
