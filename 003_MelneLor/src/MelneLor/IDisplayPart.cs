global using IDynamicObj = MelneLor.IDisplayPart;
using UnityEngine;

namespace MelneLor
{
	/// <summary>
	/// P3E3C (the height) is the only readable member; every other member is an update or a notification.
	/// </summary>
	internal interface IDisplayPart
	{
		void Update(float deltaTime);

		void OnKeyChanged(DP_Key key);

		void SetAlpha(float alpha);

		void SetBrightness(float brightness);

		void Destroy();

		void OnUISet3DPos(Vector3 pos);

		void OnYChanged(float y);

		float P3E3C { get; }

		void OnTransformChanged();
	}
}
