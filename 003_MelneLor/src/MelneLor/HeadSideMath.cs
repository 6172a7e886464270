/*
 * Turns a facing vector into one of 36 precomputed yaw rotations, one every 10 degrees, built once
 * in the static constructor. Both methods index the same two tables: one writes the Quaternion to
 * a Transform and the other returns the matching Euler Vector3.
 */
using System;

namespace MelneLor
{
/// <summary>
/// 设置头像方向
/// </summary>

    internal class HeadSideMath
    {
        static UnityEngine.Quaternion[] quaternions;
        static UnityEngine.Vector3[] v3s;
        static HeadSideMath()
        {
            quaternions = MemoryManage.Create<UnityEngine.Quaternion[]>(new UnityEngine.Quaternion[36]);
            v3s = MemoryManage.Create<UnityEngine.Vector3[]>(new UnityEngine.Vector3[36]);
            for (int i = 0; i < 36; i++)
            {
                // Entry i has yaw 450 - 10i, so entry 0 is 450 and entry 9 is 360.
                float _ox = 360 - i * 10 + 90;
                quaternions[i] = UnityEngine.Quaternion.Euler(0, _ox, 0);
                v3s[i] = MemoryManage.Create<UnityEngine.Vector3>(new UnityEngine.Vector3(0, _ox, 0));
            }
        }

        public HeadSideMath()
        {
        }

        public static void SetHeadSide(float x, float z, UnityEngine.Transform transform)
        {
            float _rotateHeadangle = DataMath.GetHeadAngle(x, z);
            // The angle in radians is converted to degrees and rounded to a 10-degree step.
            // Example: π/2 gives 90 degrees and index 9. An index of 36 or more wraps to 0.
            var _headIndex = (int)Math.Round(_rotateHeadangle * 57.29578f / 10f);
            if (_headIndex > 35)
            {
                _headIndex = 0;
            }
            transform.localRotation = quaternions[_headIndex];
        }

        public static UnityEngine.Vector3 GetHeadSide(float x, float z)
        {
            float _rotateHeadangle = DataMath.GetHeadAngle(x, z);
            var _headIndex = (int)Math.Round(_rotateHeadangle * 57.29578f / 10f);
            if (_headIndex > 35)
            {
                _headIndex = 0;
            }
            return v3s[_headIndex];
        }
    }
}
