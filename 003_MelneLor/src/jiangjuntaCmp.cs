/*
 * Animates the blur strength of a RapidBlurEffect on the same object by ramping the static
 * RapidBlurEffect.ChangeValue2 from 0 to 2 over half a second on entry, and from 2 back to 0 on
 * exit. Entry enables the effect first, while exit disables it only after the ramp. At each end
 * the tween is killed and the value snapped to its target.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 将领塔UI背景的摄像机上附带的动画
/// </summary>
public class jiangjuntaCmp : MonoBehaviour
{
	/// <summary>
	/// 摄像机上的RapidBlurEffect控制组件
	/// </summary>
	RapidBlurEffect mmehucom;


	/// <summary>
	/// 初始化得到mmehucom
	/// </summary>
	void Start()
	{
		mmehucom = this.transform.GetComponent<RapidBlurEffect>();
	}


	/// <summary>
	/// 是否运行动画，播放动画
	/// </summary>
	/// <param name="isstart">0为将领塔返回，1为进入将领塔</param>
	public void ChangeMehu(int isstart)
	{
		// If Start has not run yet or no RapidBlurEffect is present, the call does nothing.
		if (mmehucom == null)
		{
			return;
		}

		if (isstart == 1)
		{
			StartCoroutine(ToChange());
		}
		else
		{
			StartCoroutine(ToChangeBack());
		}
	}


	/// <summary>
	/// 进入将领塔的动画
	/// </summary>
	/// <returns></returns>
	IEnumerator ToChange()
	{
		mmehucom.enabled = true;
		RapidBlurEffect.ChangeValue2 = 0f;

		var stus = DOTween.To(() =>
		{
			return RapidBlurEffect.ChangeValue2;
		}, x =>
		{
			RapidBlurEffect.ChangeValue2 = x;
		}
		, 2f, 0.5f);//DOTween动画持续时间为0.5秒

		yield return new WaitForSeconds(0.5f);	// 用yield协程控制动画持续时间
		DOTween.Kill(stus);	// 杀掉动画
		RapidBlurEffect.ChangeValue2 = 2f;
	}


	/// <summary>
	/// 退出将领塔的动画
	/// </summary>
	/// <returns></returns>
	IEnumerator ToChangeBack()
	{
		RapidBlurEffect.ChangeValue2 = 2f;

		var stus = DOTween.To(() =>
		{
			return RapidBlurEffect.ChangeValue2;
		}, x =>
		{
			RapidBlurEffect.ChangeValue2 = x;
		}
		, 0f, 0.5f);//DOTween动画持续时间为0.5秒

		yield return new WaitForSeconds(0.5f);	// 用yield协程控制动画持续时间
		DOTween.Kill(stus);	// 杀掉动画
		RapidBlurEffect.ChangeValue2 = 0f;
		mmehucom.enabled = false;
		
	}

}
