/*
 * Creates the drawable actors of a battle. Each method constructs one actor with an id from
 * battlefield.NewDPID, stamps the given time as its BirthTime, adds it to the battlefield's
 * DPTimeLine and returns it, so callers can then queue commands such as AddActiveInstance or
 * AddToX on it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace MelneLor
{
	internal class DrawActorFactory
	{
		/// <summary>
		/// The avatar's resource names, color index and material settings are written after
		/// construction, before the actor is added to the timeline.
		/// </summary>
		public static ChangeAvatarEvInfo CreateModel(AI_Battlefield battlefield, AIDirection direction, float time, bool option, string meshPackName, string texturePackName, byte flogColorIndex, AvatarMaterialType cmType, bool colorMat, bool extraFlag, int extraValue)
		{
			ChangeAvatarEvInfo t = PrivaLix.Create<ChangeAvatarEvInfo>(new ChangeAvatarEvInfo(direction, extraFlag, extraValue, option, battlefield.NewDPID));
			t.BirthTime = time;
			t.Resources.MeshPackName = meshPackName;
			t.Resources.TexturePackName = texturePackName;
			t.Resources.FlogColorIndex = flogColorIndex;
			t.Resources.cmType = cmType;
			t.Resources.colorMat = colorMat;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		public static SquareFlogEvInfo CreateFlag(AI_Battlefield battlefield, float time, byte value)
		{
			SquareFlogEvInfo t = PrivaLix.Create<SquareFlogEvInfo>(new SquareFlogEvInfo(value, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		/// <summary>
		/// Argument order differs from the constructor: byteValue3 is passed after the three
		/// floats.
		/// </summary>
		public static DrawAttackRange CreateAttackRange(int id, AI_Battlefield battlefield, float time, XingzhuangEnum shape, byte byteValue1, byte byteValue2, byte byteValue3, float floatValue1, float floatValue2, float floatValue3)
		{
			DrawAttackRange t = PrivaLix.Create<DrawAttackRange>(new DrawAttackRange(id, shape, byteValue1, byteValue2, floatValue1, floatValue2, floatValue3, byteValue3, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		public static ObjLineEvInfo CreateLine(int id, AI_Battlefield battlefield, float time, int value1, int value2)
		{
			ObjLineEvInfo t = PrivaLix.Create<ObjLineEvInfo>(new ObjLineEvInfo(id, value1, value2, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		public static DrawObj3D CreateObj3D(AI_Battlefield battlefield, float time, Obj3DType source, float scale = 1f)
		{
			// scale defaults to 1, so callers that omit it get an unscaled object.
			DrawObj3D t = PrivaLix.Create<DrawObj3D>(new DrawObj3D(source, scale, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		/// <summary>
		/// Arguments are reordered for the constructor: direction goes before position, and height
		/// sits between x and y. FlyTrack passes delay 0 and height 0.
		/// </summary>
		public static DrawEffect CreateEffect(AI_Battlefield battlefield, int fxId, float delay, bool follow, float x, float height, float y, float dirX, float dirY, float time)
		{
			DrawEffect t = PrivaLix.Create<DrawEffect>(new DrawEffect(fxId, delay, follow, dirX, dirY, x, height, y, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		/// <summary>
		/// AudioPool.Play uses this when no pooled player has expired; the returned actor is kept
		/// there for reuse.
		/// </summary>
		public static AudioResItem CreateAudio(AI_Battlefield battlefield, int audioId, float time)
		{
			AudioResItem t = PrivaLix.Create<AudioResItem>(new AudioResItem(audioId, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		/// <summary>
		/// The constructor takes NewDPID between flag1 and byteValue, so the caller's order does
		/// not match it.
		/// </summary>
		public static DrawOverheadPanel CreateOverheadPanel(byte kind, AI_Battlefield battlefield, float time, float x, float y, int id, short shortValue1, short shortValue2, int intValue1, int intValue2, int intValue3, bool flag1, byte byteValue, bool flag2, bool flag3, bool flag4)
		{
			DrawOverheadPanel t = PrivaLix.Create<DrawOverheadPanel>(new DrawOverheadPanel(kind, x, y, id, shortValue1, shortValue2, intValue1, intValue2, intValue3, flag1, battlefield.NewDPID, byteValue, flag2, flag3, flag4));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		public static FightWorldActor CreateWorldActor(AI_Battlefield battlefield, float time)
		{
			FightWorldActor t = PrivaLix.Create<FightWorldActor>(new FightWorldActor(battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}

		/// <summary>
		/// flag comes after the three ints and the id is appended last, matching the constructor's
		/// order.
		/// </summary>
		public static DrawBelowPanel CreateBelowPanel(AI_Battlefield battlefield, float time, int value1, int value2, int value3, bool flag)
		{
			DrawBelowPanel t = PrivaLix.Create<DrawBelowPanel>(new DrawBelowPanel(value1, value2, value3, flag, battlefield.NewDPID));
			t.BirthTime = time;
			battlefield.DPTimeLine.AddActor(t);
			return t;
		}
	}
}
