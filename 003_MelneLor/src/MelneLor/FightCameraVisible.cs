/*
 * Controls the battle camera: it makes the camera follow a chosen actor and plays the opening
 * camera animation as a coroutine. The constructor subscribes to the actor-move event and to two
 * camera events. OnActorMove keeps the tracking camera on the current target. OnUserYRot sets a
 * flag that ends the opening blend early. Show and ShowFirstOperatorVisible set mTargetIID and the
 * sign of the actor's angle, and Hide and Clear reset them. PlayOpeningAnimation keeps its
 * coroutine in mAction so StopPlayRecollFightAnimation can cancel it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;

namespace MelneLor
{
	public class FightCameraVisible : MonoEX.Singleton<FightCameraVisible>
	{
		public FightCameraVisible()
		{
			FightEventHub.OnActorMove += OnActorMove;
			// Both camera events go to OnUserYRot, so a user Y rotation or an interrupted object
			// mode ends the opening blend loop.
			YQ2CameraCtrl.Single.OnUserYRot += OnUserYRot;
			YQ2CameraCtrl.Single.OnInterruptObjMode += OnUserYRot;
		}

		/// <summary>
		/// 显示该对象
		/// </summary>
		public void Show(ResourceCategory actor, int actorIID, bool IsNeedEnabledTouch, bool interruptTrack)
		{
			// Calling Show again for the actor already being tracked in object mode does nothing.
			if (mTargetIID == actorIID && YQ2CameraCtrl.Single.IsObjMode)
			{
				return;
			}

			Transform actorTransform;
			float actorAngles;

			DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(actorIID, out actorTransform, out actorAngles);

			// An actor with no transform cannot be located, so the target stays as it was.
			if (actorTransform == null)
			{
				return;
			}

			// Without interrupt the camera switches to tracking this actor; with interrupt object
			// mode is ended instead, but the target id is still recorded below.
			if (interruptTrack == false)
			{
				YQ2CameraCtrl.Single.SwapTrackObject(actorTransform.position, actorAngles, false);
			}
			else
			{
				YQ2CameraCtrl.Single.InterruptObjMode();
			}


			// The flag is inverted, so passing true turns camera touch off.
			YQ2CameraCtrl.Single.EnabledTouch = !IsNeedEnabledTouch;


			mTargetIID = actorIID;
			// Records which side of zero the actor's angle is on, for OnActorMove to compare
			// against. For example, an angle of 30 stores true, and a later angle of -30 flips the
			// flag and re-swaps the tracked object.
			mAnglesMinusIsNegative = actorAngles > 0;
		}

		public void Hide(int actorIID)
		{
			// Tracking is interrupted only if the hidden actor is the current target.
			if (mTargetIID == actorIID)
			{
				mTargetIID = -1;
				YQ2CameraCtrl.Single.InterruptObjMode();
			}

			if (mLastOperationIID == actorIID)
			{
				mLastOperationIID = -1;
			}
		}

		/// <summary>
		/// 开始开场动画
		/// </summary>
		public void PlayOpeningAnimation(Action recallEvent, Action complateEvent, bool isAround)
		{
			// The enumerator is kept so StopPlayRecollFightAnimation can stop it; the coroutine
			// clears mAction itself when it finishes.
			mAction = PlayRecollFightAnimation(recallEvent, complateEvent, isAround);
			GameCoroutine.StartCoroutine(mAction);
		}


		public void StopPlayRecollFightAnimation()
		{
			if (mAction != null)
			{
				GameCoroutine.StopCoroutine(mAction);
				mAction = null;
			}
		}

		/// <summary>
		/// 意外打断
		/// </summary>
		public void OnUserYRot()
		{
			// This only sets a flag, which the blend loop checks each frame; only Clear resets it.
			mDidPause = true;
		}

		IEnumerator mAction = null;
		int mTargetIID = -1;
		int mLastOperationIID = -1;
		bool mDidPause = false;
		bool mAnglesMinusIsNegative = false;

		IEnumerator PlayRecollFightAnimation(Action recallEvent, Action complateEvent, bool isAround)
		{
			// The saved camera settings fall back to the end constants when they are missing or
			// cannot be parsed.
			string oversightRadius = UserDatas.GetUserData("CameraYRot");
			string cameraScale = UserDatas.GetUserData("CameraScale");

			float oversightRadiusFloat;
			float cameraScaleFloat;

			if (float.TryParse(oversightRadius, out oversightRadiusFloat) == false)
			{
				oversightRadiusFloat = FightGlobal.SCENE_CAMERA.CameraY_Xuanzhuan_End;
			}

			if (float.TryParse(cameraScale, out cameraScaleFloat) == false)
			{
				cameraScaleFloat = FightGlobal.SCENE_CAMERA.FreeCamera_Scale_End;
			}

			float actionScale = cameraScaleFloat;

			// An out-of-range scale is replaced: below the minimum it becomes the end scale, above
			// the maximum it becomes FreeCamera_Scale; values inside the range are kept.
			if (cameraScaleFloat < FightGlobal.SCENE_CAMERA.FreeCamera_Scale_StopRange_Min)
			{
				actionScale = FightGlobal.SCENE_CAMERA.FreeCamera_Scale_End;
			}
			else if (cameraScaleFloat > FightGlobal.SCENE_CAMERA.FreeCamera_Scale_StopRange_Max)
			{
				actionScale = FightGlobal.SCENE_CAMERA.FreeCamera_Scale;
			}
			else
			{
				actionScale = cameraScaleFloat;
			}

			float actionYRot = oversightRadiusFloat;

			// The Y rotation works the same way: below the minimum it becomes the end value, above
			// the maximum the start value.
			if (oversightRadiusFloat < FightGlobal.SCENE_CAMERA.CameraY_Xuanzhuan_StopRange_Min)
			{
				actionYRot = FightGlobal.SCENE_CAMERA.CameraY_Xuanzhuan_End;
			}
			else if (oversightRadiusFloat > FightGlobal.SCENE_CAMERA.CameraY_Xuanzhuan_StopRange_Max)
			{
				actionYRot = FightGlobal.SCENE_CAMERA.CameraY_Xuanzhuan_Start;
			}
			else
			{
				actionYRot = oversightRadiusFloat;
			}

			// Camera input stays off for the whole animation and is turned back on near the end;
			// ShowFirstOperatorVisible also turns it on.
			YQ2CameraCtrl.Single.EnabledAll = false;

			if (isAround)
			{
				// With a camera path, recallEvent runs and the path plays until it fires its
				// finished event. Without one, the code waits 10 frames, applies the final scale
				// and yaw, waits 10 more, and then calls recallEvent.
				CameraPathAnimator cpa = MonoEX.SingletonAuto<DP_Battlefield>.Single.GetCameraPathAnimator(AI_Single.Battlefield.GetFightParameter().CameraPath);

				if (cpa != null)
				{
					recallEvent();
					cpa.gameObject.SetActive(true);
					bool isActionFinished = false;
					// The lambda captures the local flag, which the loop below checks each frame.
					cpa.AnimationFinishedEvent += () => isActionFinished = true;
					cpa.animationObject = YQ2CameraCtrl.Single.transform;
					cpa.Seek(0);
					cpa.Play();

					while (isActionFinished == false)
					{
						yield return null;
					}
				}
				else
				{
					for (int i = 0; i < 10; i++)
					{
						yield return null;
					}

					YQ2CameraCtrl.Single.SetScale(actionScale);
					YQ2CameraCtrl.Single.SetYRot(actionYRot);
					YQ2CameraCtrl.Single.MixerTransform();

					for (int i = 0; i < 10; i++)
					{
						yield return null;
					}

					recallEvent();
				}

				float eventTime = 0;
				Vector3 S1_EulerAngles;
				Vector3 S1_Position;
				Vector3 S2_Position;
				Vector3 S2_EulerAngles;

				// The current pose is recorded, then the target scale and yaw are applied to get
				// the end pose, and the loop blends from the first pose to the second.
				S1_Position = YQ2CameraCtrl.Single.transform.position;
				S1_EulerAngles = YQ2CameraCtrl.Single.transform.rotation.eulerAngles;

				YQ2CameraCtrl.Single.SetScale(actionScale);
				YQ2CameraCtrl.Single.SetYRot(actionYRot);
				YQ2CameraCtrl.Single.MixerTransform();

				S2_Position = YQ2CameraCtrl.Single.transform.position;
				S2_EulerAngles = YQ2CameraCtrl.Single.transform.rotation.eulerAngles;

				eventTime = 0;
				while (mDidPause == false)
				{
					eventTime += Time.deltaTime;
					// Dividing by 1 makes the blend last one second; for example, after 0.25 s t
					// is 0.25.
					float t = UnityEngine.Mathf.Clamp(eventTime / 1, 0, 1);

					float px;
					float py;
					float pz;
					float rx;
					float ry;
					float rz;

					px = DP_TweenFuncs.Tween_Linear_Float(S1_Position.x, S2_Position.x, t);
					py = DP_TweenFuncs.Tween_Linear_Float(S1_Position.y, S2_Position.y, t);
					pz = DP_TweenFuncs.Tween_Linear_Float(S1_Position.z, S2_Position.z, t);

					rx = MinusEventTime2Angles(S1_EulerAngles.x, S2_EulerAngles.x, t);
					ry = MinusEventTime2Angles(S1_EulerAngles.y, S2_EulerAngles.y, t);
					rz = MinusEventTime2Angles(S1_EulerAngles.z, S2_EulerAngles.z, t);

					YQ2CameraCtrl.Single.transform.position = MemoryManage.Create<Vector3>(new Vector3(px, py, pz));
					YQ2CameraCtrl.Single.transform.rotation = UnityEngine.Quaternion.Euler(rx, ry, rz);

					yield return null;

					// The check comes after the yield, so the frame at t = 1 is drawn first. A
					// pause ends the loop mid-blend, and the scale and yaw are then set again.
					if (eventTime >= 1)
					{
						break;
					}
				}

				YQ2CameraCtrl.Single.SetScale(actionScale);
				YQ2CameraCtrl.Single.SetYRot(actionYRot);
			}
			else
			{
				YQ2CameraCtrl.Single.SetScale(actionScale);
				YQ2CameraCtrl.Single.SetYRot(actionYRot);
				recallEvent();
			}

			// Hidden windows are destroyed and control is restored only once the window manager is
			// no longer busy.
			while (WndManage.Single.Doing == true)
			{
				yield return null;
			}
			WndManage.Single.DestroyHideWnds();

			YQ2CameraCtrl.Single.EnabledAll = true;

			if (complateEvent != null)
			{
				complateEvent();
			}

			// Cleared last, so a finished run is not stopped again.
			mAction = null;
		}

		/// <summary>
		/// Passes both angles through math.EulerFormatTo360 and, if they differ by more than 180,
		/// adds 360 to the smaller one before LerpAngle. For example, 350 and 10 become 350 and
		/// 370, and t = 0.5 gives 360.
		/// </summary>
		float MinusEventTime2Angles(float angles1, float angles2, float t)
		{
			angles1 = math.EulerFormatTo360(angles1);
			angles2 = math.EulerFormatTo360(angles2);

			if (UnityEngine.Mathf.Abs(angles1 - angles2) > 180)
			{
				if (angles1 < angles2)
				{
					angles1 += (360);
				}
				else
				{
					angles2 += (360);
				}
			}

			return UnityEngine.Mathf.LerpAngle(angles1, angles2, t);
		}

		public void ShowFirstOperatorVisible()
		{
			// Input is re-enabled before any early return.
			YQ2CameraCtrl.Single.EnabledAll = true;

			Transform actorTransform;
			float actorAngles;
			DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(mLastOperationIID, out actorTransform, out actorAngles);

			// Retargets only if the actor exists and the camera is in object mode.
			if (actorTransform == null || YQ2CameraCtrl.Single.IsObjMode == false)
			{
				return;
			}

			YQ2CameraCtrl.Single.SwapTrackObject(actorTransform.position, actorAngles, false);
			mTargetIID = mLastOperationIID;
			mAnglesMinusIsNegative = actorAngles > 0;
		}

		void OnActorMove(int actorIID)
		{
			if (mTargetIID != actorIID || YQ2CameraCtrl.Single.IsObjMode == false)
			{
				return;
			}

			Transform actorTransform;
			float actorAngles;
			DP_BattlefieldDraw.Single.VisibleMode.GetActorTransform(mTargetIID, out actorTransform, out actorAngles);

			if (actorTransform == null)
			{
				return;
			}

			// When the actor's angle crosses zero, the flag flips and tracking is swapped with
			// true; otherwise only the tracked position is updated.
			if ((actorAngles > 0) != mAnglesMinusIsNegative)
			{
				mAnglesMinusIsNegative = !mAnglesMinusIsNegative;
				YQ2CameraCtrl.Single.SwapTrackObject(actorTransform.position, actorAngles, true);
			}
			else
			{
				YQ2CameraCtrl.Single.OnTrackPosChanged(actorTransform.position);
			}
		}

		public void Clear()
		{
			// Called before the ids are reset, because it reads mLastOperationIID.
			ShowFirstOperatorVisible();
			mTargetIID = -1;
			mLastOperationIID = -1;
			mDidPause = false;
		}
	}
}
