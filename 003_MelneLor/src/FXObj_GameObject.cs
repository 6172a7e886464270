/*
 * Wraps a GameObject as an effect object: activation and destruction go straight to it, volume
 * reaches its AudioSource if it has one, and it asks for no per-frame updates.
 */
using UnityEngine;

class FXObj_GameObject:IFXObj
{
	GameObject m_obj;
	public FXObj_GameObject(GameObject obj)
	{
		m_obj = obj;
	}

	public void SetActive(bool isActive)
	{
		m_obj.SetActive(isActive);
	}

	public void Destroy()
	{
		// DestroyImmediate removes the object at once rather than at the end of the frame.
		GameObject.DestroyImmediate(m_obj);
	}
	
	public void SetVolume(float soundVolume)
	{
		if(m_obj != null)
		{
			AudioSource source = m_obj.GetComponent<AudioSource>();
			if(source != null)
			{
				source.volume = soundVolume;
			}
		}
	}

	public void Update(float lostTime){}
	public bool NeedUpdate{get{return false;}}
}
