/*
 * Clears the trails of every TrailRenderer under a given GameObject when it is enabled or
 * disabled. It then restores their trail time two Update calls after enabling. It is not a
 * component: an owner passes its GameObject into OnStart, OnEnable, OnDisable and Update, and
 * OnStart must run first to record the time to restore.
 */
using UnityEngine;

class TrailClean
{

	float updateCount = 0;
	float m_bakTime;

	bool m_IsEnable = false;

	public void OnStart( GameObject gameObject )
	{
		TrailRenderer[] _Car = gameObject.GetComponentsInChildren<TrailRenderer>();
		for ( int i = 0, _Count = _Car.Length; i < _Count ; i++ )
		{
			var item = _Car[i];
			// After the loop, m_bakTime holds the time of the last renderer in the array, or stays
			// 0 when there are none.
			this.m_bakTime = item.time;
		}
	}

	public void OnEnable( GameObject gameObject )
	{
		this.m_IsEnable = true;
		// Setting time to 0 drops the existing trail points, so no trail is drawn from the old
		// position.
		this.updateCount = 2;

		TrailRenderer[] _Car = gameObject.GetComponentsInChildren<TrailRenderer>();
		for ( int i = 0, _Count = _Car.Length; i < _Count ; i++ )
		{
			var item = _Car[i];
			item.time = 0;
		}

	}

	public void OnDisable( GameObject gameObject )
	{
		this.m_IsEnable = false;
		TrailRenderer[] _Car = gameObject.GetComponentsInChildren<TrailRenderer>();
		for ( int i = 0, _Count = _Car.Length; i < _Count ; i++ )
		{
			var item = _Car[i];
			item.time = 0;
		}
	}

	public void Update( GameObject gameObject )
	{
		if(!m_IsEnable)
			return;
		if ( this.updateCount > 0 )
		{
			// Starting from 2, the first Update only counts down to 1 and the second restores
			// m_bakTime. If m_bakTime is 0, the trails stay at 0.
			if ( updateCount == 1 )
			{
				if ( this.m_bakTime > 0 )
				{
					TrailRenderer[] _Car = gameObject.GetComponentsInChildren<TrailRenderer>();
					for ( int i = 0, _Count = _Car.Length; i < _Count ; i++ )
					{
						var item = _Car[i];
						item.time = this.m_bakTime;
					}
				}
			}
			this.updateCount--;
		}
	}
}
