using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	/// <summary>
	/// Factories that create display events stamped with a time and a new ID, and add each one to
	/// the battle timeline.
	/// </summary>
	internal class T22AC4B
	{
		public static T72FD M2595(AI_Battlefield battlefield, AIDirection direction, float time, bool option, string meshPackName, string texturePackName, byte flogColorIndex, T71D8 cmType, bool colorMat, bool extraFlag, int extraValue)
		{
			// Every event takes a fresh ID from the battlefield, so each call adds a distinct
			// timeline entry.
			T72FD t = PrivaLix.Create<T72FD>(new T72FD(direction, extraFlag, extraValue, option, battlefield.NewDPID));
			// The time is set after construction and before the event is added to the timeline.
			t.FDE76 = time;
			t.Resources.MeshPackName = meshPackName;
			t.Resources.TexturePackName = texturePackName;
			t.Resources.FlogColorIndex = flogColorIndex;
			t.Resources.cmType = cmType;
			t.Resources.colorMat = colorMat;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T729D M2535(AI_Battlefield battlefield, float time, byte value)
		{
			T729D t = PrivaLix.Create<T729D>(new T729D(value, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T725B M248F(int id, AI_Battlefield battlefield, float time, XingzhuangEnum shape, byte byteValue1, byte byteValue2, byte byteValue3, float floatValue1, float floatValue2, float floatValue3)
		{
			T725B t = PrivaLix.Create<T725B>(new T725B(id, shape, byteValue1, byteValue2, floatValue1, floatValue2, floatValue3, byteValue3, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T72BA M242F(int id, AI_Battlefield battlefield, float time, int value1, int value2)
		{
			T72BA t = PrivaLix.Create<T72BA>(new T72BA(id, value1, value2, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T7216 M24CF(AI_Battlefield battlefield, float time, T7278 source, float scale = 1f)
		{
			T7216 t = PrivaLix.Create<T7216>(new T7216(source, scale, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T7193 M246F(AI_Battlefield battlefield, int fxId, float delay, bool follow, float x, float height, float y, float dirX, float dirY, float time)
		{
			T7193 t = PrivaLix.Create<T7193>(new T7193(fxId, delay, follow, dirX, dirY, x, height, y, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T1EEC M2517(AI_Battlefield battlefield, int audioId, float time)
		{
			T1EEC t = PrivaLix.Create<T1EEC>(new T1EEC(audioId, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T71D9 M24B7(byte kind, AI_Battlefield battlefield, float time, float x, float y, int id, short shortValue1, short shortValue2, int intValue1, int intValue2, int intValue3, bool flag1, byte byteValue, bool flag2, bool flag3, bool flag4)
		{
			T71D9 t = PrivaLix.Create<T71D9>(new T71D9(kind, x, y, id, shortValue1, shortValue2, intValue1, intValue2, intValue3, flag1, battlefield.NewDPID, byteValue, flag2, flag3, flag4));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T7239 M2551(AI_Battlefield battlefield, float time)
		{
			T7239 t = PrivaLix.Create<T7239>(new T7239(battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}

		public static T9871F2 M24F1(AI_Battlefield battlefield, float time, int value1, int value2, int value3, bool flag)
		{
			T9871F2 t = PrivaLix.Create<T9871F2>(new T9871F2(value1, value2, value3, flag, battlefield.NewDPID));
			t.FDE76 = time;
			battlefield.DPTimeLine.M46A7(t);
			return t;
		}
	}
}
