/*
 * Plays a curve-driven positional shake. Shake adds a temporary PositionTransform and tweens a
 * value from 0 to 1 over the given duration with OutExpo easing. On each step it sets the
 * component's Value to the curve samples rotated by the mixer's main rotation. Killing the tween
 * destroys the added component.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using UnityEngine;

[AddComponentMenu("QK/PseudoPhysics/ShakeObject"), RequireComponent(typeof(TransformMixer))]
public class ShakeObject : MonoBehaviour
{
    private TransformMixer m_TransformMixer;

    private void Awake()
    {
        // Caches the TransformMixer that RequireComponent guarantees. Shake depends on this having
        // run.
        this.m_TransformMixer = base.GetComponent<TransformMixer>();
    }

    public Tweener Shake(ShakeCurve curve, float duration)
    {
        PositionTransform pt = base.gameObject.AddComponent<PositionTransform>();
        // The rotation is captured once, so turning during the shake does not change the shake's
        // direction.
        Quaternion qt = this.m_TransformMixer.MainRotationTransform.Value;
        float num = 0f;
        return DOTween.To(() => num, delegate (float x) {
            num = x;
            pt.Value = qt * MemoryManage.Create<Vector3>(new Vector3(curve.ShakeX.Evaluate(num), curve.ShakeY.Evaluate(num), curve.ShakeZ.Evaluate(num)));
        }, 1f, duration).SetAutoKill<TweenerCore<float, float, FloatOptions>>(true).SetRecyclable<TweenerCore<float, float, FloatOptions>>(false).SetEase<TweenerCore<float, float, FloatOptions>>(Ease.OutExpo).OnKill<TweenerCore<float, float, FloatOptions>>(delegate {
            UnityEngine.Object.DestroyImmediate(pt);
        });
    }
}
