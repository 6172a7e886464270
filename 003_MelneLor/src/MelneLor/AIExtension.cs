/*
 * Holds static geometry and direction helpers for the battle AI (angle and vector conversion,
 * distances, hex-row adjacency, distance-to-cell counts), per-unit action checks driven by buff
 * states, and hero energy bookkeeping. PowerManager subscribes to battlefield events in its
 * constructor and turns kills, skill releases, HP loss and kill streaks into calls to
 * HeroPowerAttr.AddPower. AddPower clamps to NengliangMax, raises PowerFull and refreshes the
 * overhead panel. BattlefieldPowerAttr keeps one streak record per side, which OnLianzhan compares
 * against. Directions share a 12-slot ring of 30-degree steps, used by CombineDirection,
 * AngleToDirection30 and DirectionToIndex.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MelneLor
{
	/// <summary>
	/// AI的工具类。
	/// </summary>
	public class AIExtension
	{
		public const float UnitLength = 1f;

		/// <summary>
		/// Ring of directions in 30-degree steps, counter-clockwise from Right, matching
		/// DirectionToIndex. The thirteenth entry repeats Right, so index 12 (an angle that rounds
		/// up to 360 degrees) still maps to Right.
		/// </summary>
		static AIDirection[] s_Directions = new AIDirection[] { AIDirection.Right, AIDirection.RightUp30, AIDirection.UpRight, AIDirection.Up, 
			AIDirection.LeftUp, AIDirection.LeftUp30, AIDirection.Left, AIDirection.LeftDown30, AIDirection.DownLeft, AIDirection.Down, AIDirection.RightDown,  AIDirection.RightDown30, AIDirection.Right };


		/// <summary>
		/// 复合方向计算。
		/// </summary>
		/// <param name="facing">当前朝向.</param>
		/// <param name="rangeDirection">技能范围的相对方向.</param>
		public static AIDirection CombineDirection(AIDirection facing, SkillRangeDirection rangeDirection)
		{
			AIDirection dir;
			// Turns the relative range direction into an offset on the ring, with Front as offset
			// 0 (Right). For example, facing UpRight (2) with FrontRight (RightDown, 10) gives (2
			// + 10) % 12 = 0, which is Right.
			switch (rangeDirection)
			{
				case SkillRangeDirection.Front:
					dir = AIDirection.Right;
					break;
				case SkillRangeDirection.FrontLeft:
					dir = AIDirection.UpRight;
					break;
				case SkillRangeDirection.FrontRight:
					dir = AIDirection.RightDown;
					break;
				case SkillRangeDirection.Back:
					dir = AIDirection.Left;
					break;
				case SkillRangeDirection.BackLeft:
					dir = AIDirection.LeftUp;
					break;
				case SkillRangeDirection.Left:
					dir = AIDirection.Up;
					break;
				case SkillRangeDirection.Right:
					dir = AIDirection.Down;
					break;
				default:
					dir = AIDirection.DownLeft;
					break;
			}

			// The modulo wraps the summed offsets back onto the ring, so turning past Right starts
			// again at index 0.
			int index = (DirectionToIndex(facing) + DirectionToIndex(dir)) % 12;
			return s_Directions[index];
		}


		/// <summary>
		/// 求点(xp,yp)到直线(x1,y1) (x2,y2)的距离。
		/// </summary>
		public static float PointToLineDistance(float x1, float y1, float x2, float y2, float xp, float yp)
		{
			// 直线方程系数
			float lineA = y2 - y1;
			// The line through the two points is written as A·x + B·y + C = 0. For example,
			// (0,0)-(2,0) gives A = 0, B = -2, C = 0, and point (1,3) gives |-6 / 2| = 3.
			float lineB = x1 - x2;
			float lineC = x2 * y1 - x1 * y2;

			// 分母(向量长度)
			float denominator = (float)System.Math.Sqrt(lineA * lineA + lineB * lineB);
			// 分子
			float numerator = (lineA * xp + lineB * yp + lineC);
			return System.Math.Abs(numerator / denominator);
		}


		/// <summary>
		/// 线性插值。
		/// </summary>
		public static float Lerp(float from, float to, float t)
		{
			// t is not clamped, so values outside 0..1 extrapolate. From 2 to 6 at t = 0.25 gives
			// 3.
			return from + (to - from) * t;
		}


		/// <summary>
		/// 传入某一方的坐标，返回对方所在列。
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="flag">坐标所属的一方.</param>
		/// <param name="nextColumn">为true时向前推进一列.</param>
		public static byte GetOpponentColumn(int x, int y, ArmyFlag flag, bool nextColumn)
		{
			short mapColumns = BaseMap.MapInfo.MapActualColumn;
			// Defender columns are mirrored as mapColumns - x, plus 1 on even rows and 2 on odd
			// rows. With 10 columns and x = 3, row 4 gives 8 and row 5 gives 9. nextColumn then
			// steps toward the opponent: +1 for attackers, -1 for defenders.
			int column = flag == ArmyFlag.Attacker ? x : (mapColumns - x + ((y % 2 == 0) ? 1 : 2));
			if (nextColumn)
			{
				column += (flag == ArmyFlag.Attacker) ? 1 : -1;
			}
			// The byte cast keeps only the low 8 bits, so callers rely on columns staying within
			// 0..255.
			return (byte)column;
		}

		/// <summary>
		/// 求阵地的中线(世界坐标x轴的值)
		/// </summary>
		public static float GetPositionMidLine(ArmyFlag flag)
		{
			// The attacker midline sits left of world x = 0 and the defender's right of it. For
			// example, ColumnSpacing 4 gives -2 and 2.
			return (flag == ArmyFlag.Attacker) ? -BaseMap.ColumnSpacing / 2f : BaseMap.ColumnSpacing / 2f;
		}


		public static float Normalize(ref float x, ref float y)
		{
			// Scales the vector in place to unit length and returns the original length. A length
			// of 1e-8 or less leaves x and y untouched so nothing is divided by near zero. (3,4)
			// becomes (0.6,0.8) and returns 5.
			float length = (float)System.Math.Sqrt(x * x + y * y);
			if (length > 1e-8)
			{
				float invLength = 1 / length;
				x *= invLength;
				y *= invLength;
			}
			return length;
		}

		public static void Subtract(float x1, float y1, float x2, float y2, out float dx, out float dy)
		{
			// The result points from the first point to the second (second minus first), so
			// argument order matters here, unlike in Distance.
			dx = x2 - x1;
			dy = y2 - y1;
		}

		public static float Distance(float x1, float y1, float x2, float y2)
		{
			float dx = x1 - x2;
			float dy = y1 - y2;
			return (float)System.Math.Sqrt(dx * dx + dy * dy);
		}

		public static float Distance3D(float x1, float y1, float z1, float x2, float y2, float z2)
		{
			float dx = x1 - x2;
			float dz = z1 - z2;
			float dy = y1 - y2;
			return (float)System.Math.Sqrt(dx * dx + dz * dz + dy * dy);
		}

		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }

		public static float GetAngle(float x, float y)
		{
			// Returns the counter-clockwise angle from +x in [0, 2π) by normalising and delegating
			// to AngleBetween. A zero vector returns 0. For example, (0,-1) gives 3π/2.
			float length = (float)System.Math.Sqrt(x * x + y * y);
			if (length == 0)
			{
				return 0;
			}
			x /= length;
			y /= length;
			return AngleBetween(1, 0, x, y);
		}


		/// <summary>
		/// 判断是否distance表示的距离是否在range的范围内(range是中心两侧格子数)，advance为前进距离的格子数
		/// </summary>
		public static bool IsInCellRange(float distance, int range, int advance)
		{
			// Compares the rounded cell count, so equality counts as in range. With range 2, a
			// distance of 2 cells passes and 3 fails.
			int cellCount = DistanceToCellCount(distance);
			if (cellCount > range)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// 计算距离相当于几个格子。
		/// </summary>
		/// <param name="distance">比如PolyRangeHeight的左右距离.</param>
		public static int DistanceToCellCount(float distance)
		{
			// Divides by TerrainCellBianchang and then by 1.732, rounding halves away from zero.
			// With TerrainCellBianchang 1, a distance of 2.598 gives 1.5 cells, which rounds to 2.
			float cells = distance / MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang / 1.732F;
			return (int)System.Math.Round(cells, MidpointRounding.AwayFromZero);
		}

		public static int GetCellDistance(AI_FightUnit from, AI_FightUnit to)
		{
			FightGrid position = from.OwnerGrid;
			FightGrid targetPosition = to.OwnerGrid;
			// Uses the grids' X and Z, the ground-plane coordinates, so height plays no part.
			float distance = Distance(position.X, position.Z, targetPosition.X, targetPosition.Z);

			return DistanceToCellCount(distance);
		}

		public static bool IsWithinCellRange(AI_FightUnit from, AI_FightUnit to, int range)
		{
			FightGrid position = from.OwnerGrid;
			FightGrid targetPosition = to.OwnerGrid;
			float distance = Distance(position.X, position.Z, targetPosition.X, targetPosition.Z);
			// Same conversion as DistanceToCellCount, done inline.
			float cells = distance / MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang / 1.732F;

            // The allowed range is widened by both units' ModelRange. With range 1 and model
            // ranges 1 and 0, a separation of 2 cells is still within range.
            if ((int)System.Math.Round(cells, MidpointRounding.AwayFromZero) > range + from.ModelRange + to.ModelRange)
			{
				return false;
			}
			return true;
		}

		public static AIDirection AngleToDirection(float angle)
		{
			// Expects radians in [0, 2π), as GetAngle returns. Each 60-degree sector centred on
			// one of the six directions maps to it. Angles from 11π/6 up, and any negative angle,
			// fall back to Right.
			if (angle < DoubleMath.PI / 6)
			{
				return AIDirection.Right;
			}
			else if (angle < DoubleMath.PI / 2)
			{
				return AIDirection.UpRight;
			}
			else if (angle < DoubleMath.PI * 5 / 6)
			{
				return AIDirection.LeftUp;
			}
			else if (angle < DoubleMath.PI * 7 / 6)
			{
				return AIDirection.Left;
			}
			else if (angle < DoubleMath.PI * 3 / 2)
			{
				return AIDirection.DownLeft;
			}
			else if (angle < DoubleMath.PI * 11 / 6)
			{
				return AIDirection.RightDown;
			}
			return AIDirection.Right;
		}

		public static AIDirection AngleToDirection30(float angle)
		{
			// Degrees are truncated to an integer before dividing by 30 and rounding to the
			// nearest ring slot, with Math.Round's default rounding of halves to even. For
			// example, 0.8 rad gives 45 degrees, then 1.5, then 2 (UpRight). The index must land
			// in 0..12, which holds for angles from 0 up to just under 375 degrees.
			int degrees = (int)(angle * Mathf.Rad2Deg);	// 角度
			int index = (int)System.Math.Round((double)(degrees / 30f));
			return s_Directions[index];
		}

		static int DirectionToIndex(AIDirection dir)
		{
			// Returns the position in s_Directions. Any other value, such as None or All, gives
			// 12.
			switch (dir)
			{
				case AIDirection.Right:
					return 0;
				case AIDirection.RightUp30:
					return 1;
				case AIDirection.UpRight:
					return 2;
				case AIDirection.Up:
					return 3;
				case AIDirection.LeftUp:
					return 4;
				case AIDirection.LeftUp30:
					return 5;
				case AIDirection.Left:
					return 6;
				case AIDirection.LeftDown30:
					return 7;
				case AIDirection.DownLeft:
					return 8;
				case AIDirection.Down:
					return 9;
				case AIDirection.RightDown:
					return 10;
				case AIDirection.RightDown30:
					return 11;
				default:
					return 12;
			}
		}

		public static void GetDirectionVector(AIDirection dir, out float x, out float y)
		{
			// Angles come from DirectionToAngle, so the 30-degree directions, which it does not
			// list, yield (1,0) here, whereas DirectionToVector gives (0,0).
			float angle = DirectionToAngle(dir);
			AngleToVector(angle, out x, out y);
		}

		public static float DirectionToAngle(AIDirection dir)
		{
			float angle = 0;
			// Counter-clockwise angles from Right. Unlisted values, including the 30-degree
			// directions, None and All, keep 0.
			switch (dir)
			{
				case AIDirection.Left:
					angle = DoubleMath.PI;
					break;
				case AIDirection.Right:
					angle = 0;
					break;
				case AIDirection.UpRight:
					angle = DoubleMath.PI / 3;
					break;
				case AIDirection.LeftUp:
					angle = DoubleMath.PI * 2 / 3;
					break;
				case AIDirection.DownLeft:
					angle = DoubleMath.PI * 4 / 3;
					break;
				case AIDirection.RightDown:
					angle = DoubleMath.PI * 5 / 3;
					break;
				case AIDirection.Up:
					angle = 1.5707963F;
					break;
				case AIDirection.Down:
					angle = DoubleMath.PI * 3 / 2;
					break;
			}
			return angle;
		}

		public static void AngleToVector(float angle, out float x, out float y)
		{
			x = (float)System.Math.Cos(angle);
			y = (float)System.Math.Sin(angle);
		}

		public static float NormalizeDegrees(float degrees)
		{
			// Splits the value into a whole-degree part, reduced mod 360, and a fraction that is
			// re-added with the input's sign. The loop then lifts the result into [0, 360]. For
			// -370.5: fraction 0.5, -10 - 0.5 = -10.5, plus 360 gives 349.5. Exactly 360 is kept,
			// not turned into 0.
			float fraction = (float)System.Math.Abs(degrees) - (int)System.Math.Abs(degrees);
			float result = (int)degrees % 360;
			if (degrees >= 0)
			{

				result += fraction;
			}
			else
			{
				result -= fraction;
			}
			while (result < 0 || result > 360)
			{
				if (result > 360)
				{
					result -= 360;
				}
				if (result < 0)
				{
					result += 360;
				}
			}
			return result;
		}

		public static float AngleBetween(float x1, float y1, float x2, float y2)
		{
			float angle;

			// Both vectors are assumed to be unit length. A dot product within 1e-6 of ±1 is
			// snapped to 0 or π, so rounding never hands Acos a value past ±1.
			float dot = x1 * x2 + y1 * y2;

			if ((float)System.Math.Abs(dot - 1) <= 1e-6f)
			{
				angle = 0;
			}
			else if (System.Math.Abs(dot + 1) <= 1e-6f)
			{
				angle = DoubleMath.PI;
			}
			else
			{
				angle = (float)System.Math.Acos(dot);    //返回余弦值为dot的角度（弧度）
				double cross = (x1 * y2 - x2 * y1);
				// A negative cross product means the second vector lies clockwise of the first, so
				// the angle becomes 2π minus itself. This makes the result a counter-clockwise
				// angle in [0, 2π); (1,0) to (0,-1) gives 3π/2.
				if (cross < 0)
				{
					angle = Mathf.PI * 2 - angle;
				}
			}
			return angle;
		}


		public static float SignedAngleBetween(float x1, float y1, float x2, float y2)
		{
			// Angles above π are shifted down by 2π, giving (-π, π]. For example, 3π/2 becomes
			// -π/2.
			float angle = AngleBetween(x1, y1, x2, y2);

			// [-PI, PI]
			if (angle > System.Math.PI)
			{
				angle -= Mathf.PI * 2;
			}
			return angle;
		}

		public static AIDirection SwapLeftRight(AIDirection dir)
		{
			// Only Left and Right swap. Every other direction passes through unchanged, unlike
			// MirrorDirection.
			switch (dir)
			{
				case AIDirection.Left:
					return AIDirection.Right;
				case AIDirection.Right:
					return AIDirection.Left;
				default:
					return dir;
			}
		}

		public static AIDirection MirrorDirection(AIDirection dir)
		{
			// Reflects the six-way directions across the vertical axis. Up, Down, the 30-degree
			// directions, None and All are returned unchanged.
			switch (dir)
			{
				case AIDirection.Left:
					return AIDirection.Right;
				case AIDirection.Right:
					return AIDirection.Left;
				case AIDirection.UpRight:
					return AIDirection.LeftUp;
				case AIDirection.LeftUp:
					return AIDirection.UpRight;
				case AIDirection.DownLeft:
					return AIDirection.RightDown;
				case AIDirection.RightDown:
					return AIDirection.DownLeft;
				default:
					return dir;
			}
		}

		public static ArmyFlag GetOpponentFlag(ArmyFlag flag)
		{
			// All and None map to each other. Any unlisted value maps to All.
			switch (flag)
			{
				case ArmyFlag.Attacker:
					return ArmyFlag.Defender;
				case ArmyFlag.Defender:
					return ArmyFlag.Attacker;
				case ArmyFlag.All:
					return ArmyFlag.None;
				default:
					return ArmyFlag.All;
			}
		}

		/// <summary>
		/// 判断两个点是否紧挨着
		/// </summary>
		public static bool IsAdjacent(int x1, int y1, int x2, int y2)
		{
			// Offset-row grid. On the same row, neighbours differ by one column. Between adjacent
			// rows, an odd y1 touches columns x1 and x1 - 1, and an even y1 touches x1 and x1 + 1.
			// For example, (3,1) is adjacent to (2,2) and (3,0) but not (4,2).
			if (y1 == y2)
			{
				return System.Math.Abs(x1 - x2) == 1;
			}
			else if (System.Math.Abs(y1 - y2) == 1)
			{
				if (y1 % 2 == 1)
				{
					return (x1 == x2 || x1 - 1 == x2);
				}
				else
				{
					return (x1 == x2 || x1 + 1 == x2);
				}
			}
			return false;
		}

		public static void DirectionToVector(AIDirection dir, out float x, out float y)
		{
			// Fixed unit vectors for the six-way directions plus Up and Down. The 30-degree
			// directions, None and All give (0,0).
			switch (dir)
			{
				case AIDirection.Up:
					x = 0;
					y = 1;
					break;
				case AIDirection.Right:
					x = 1;
					y = 0;
					break;
				case AIDirection.UpRight:
					x = 0.5F;
					y = 0.86602545F;
					break;
				case AIDirection.LeftUp:
					x = -0.5F;
					y = 0.8660254F;
					break;
				case AIDirection.Left:
					x = -1;
					y = 0;
					break;
				case AIDirection.DownLeft:
					x = -0.5F;
					y = -0.86602545F;
					break;
				case AIDirection.RightDown:
					x = 0.5F;
					y = -0.86602545F;
					break;
				case AIDirection.Down:
					x = 0;
					y = -1;
					break;
				default:
					x = y = 0;
					break;
			}
		}

		public static void GetForwardVector(ArmyFlag flag, AIDirection dir, out float x, out float y)
		{
			// 转换方向
			AIDirection direction = (flag == ArmyFlag.Defender) ? MirrorDirection(dir) : dir;

			// Defenders face the other way, so the direction is mirrored first. None and All fall
			// back to straight ahead along x: +1 for attackers and -1 for defenders.
			if (direction == AIDirection.None || direction == AIDirection.All)
			{
				x = (flag == ArmyFlag.Attacker) ? 1 : -1;
				y = 0;
			}
			else
			{
				DirectionToVector(direction, out x, out y);
			}
		}
	}


	/// <summary>
	/// Answers whether its owner may move, cast or target, reading the owner's EffectBuffManage on
	/// every call, so results reflect current buffs. m_Effects is a scratch list reused by
	/// CanTarget.
	/// </summary>
	public class ActionRestriction : System.Object
	{
		AI_FightUnit m_Owner;
		List<BuffEntry> m_Effects = PrivaLix.Create(new List<BuffEntry>());

		public ActionRestriction(AI_FightUnit owner)
		{
			m_Owner = owner;
		}

        public bool CanMove
		{
			get
			{
				// Movement is blocked by Dingshen or Yun.
				return !m_Owner.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[] { SkillEffectBOOLST.Dingshen, SkillEffectBOOLST.Yun }
				);
			}
		}

		public bool CanUseSkill
		{
			get
			{
				// CanUseActiveSkill and CanUseSpecialSkill check this same set of three states.
				return !m_Owner.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[] { SkillEffectBOOLST.Fengji, SkillEffectBOOLST.Jiaoxie, SkillEffectBOOLST.Yun, }
			);
			}
		}


		public bool CanTarget(AI_FightUnit target)
		{
			// A UnitType value of 0 selects the hero targeting limit, and any other value selects
			// the army one.
			SkillEffectBOOLST effectType = m_Owner.UnitType == 0 ? SkillEffectBOOLST.HeroTargetLimit : SkillEffectBOOLST.ArmyTargetLimit;
			// Cleared first because the list is shared across calls and CollectBuffsWithState adds
			// into it.
			m_Effects.Clear();
            m_Owner.EffectBuffManage.CollectBuffsWithState(effectType, m_Effects);
			if (m_Effects.Count < 1)
			{
				return true;
			}
			foreach (BuffEntry effect in m_Effects)
			{
				// Each collected buff stores a RangeTriggerEnum in _2ndZhuangtai. If any of them
				// matches the target, targeting is refused; with no such buffs, any target is
				// allowed.
				RangeTriggerEnum trigger = (RangeTriggerEnum)effect.Effect._2ndZhuangtai;
				if (RangeTriggerMatch.IsTarget(m_Owner, target, false, trigger, false, null, 0F, HeroOrArmyEnum.HeroAndSoldiers, true))
				{
					return false;
				}
			}
			return true;
		}

        public bool CanUseActiveSkill
        {
            get
            {
                return !m_Owner.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[] { SkillEffectBOOLST.Fengji, SkillEffectBOOLST.Jiaoxie, SkillEffectBOOLST.Yun }
            );
            }
        }

        public bool CanUseSpecialSkill
        {
            get
            {
                return !m_Owner.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[] { SkillEffectBOOLST.Fengji, SkillEffectBOOLST.Jiaoxie, SkillEffectBOOLST.Yun }
            );
            }
        }


        public bool CanUseNormalSkill
        {
            get
            {
                // Fengji is absent here, so a unit under Fengji alone can still use normal skills
                // while the other skill checks fail.
                return !m_Owner.EffectBuffManage.HasAnyState(new SkillEffectBOOLST[] { SkillEffectBOOLST.Jiaoxie, SkillEffectBOOLST.Yun }
            );
            }
        }


        public bool IsNotPoisoned
        {
            get
            {
                return !m_Owner.EffectBuffManage.HasState(SkillEffectBOOLST.Zhongdu);
            }
        }

    }


	class AIColumnInfo
	{
		public int StartCol = -1;	// Start Col
		public int EndCol = -1;	// End Col

        public int Value1 = -1;
        public int Value2 = -1;
		public int Value3 = -1;
		public int Value4 = -1;
		public int Value5 = -1;

		public int Value6 = -1;

		/// <summary>
		/// Returns every field to its initial -1 so an instance can be reused.
		/// </summary>
		public void Reset()
		{
			StartCol = -1;
			EndCol = -1;
            Value1 = -1;
            Value2 = -1;
			Value3 = -1;
			Value4 = -1;
			Value5 = -1;
			Value6 = -1;
		}
	}


	public class HeroPowerAttr	// 英雄能量值
	{
		public int LostHpAccumulated = 0;

		AI_Hero m_Hero;
		int m_Power;

		public HeroPowerAttr(AI_Hero hero, I_AAttr extraPower)
		{
			m_Hero = hero;
			// Starts at StartNengliang plus the truncated extra power, capped at one below
			// NengliangMax. AddPower must then still cross the maximum to raise PowerFull. With
			// max 100, start 90 and extra 20, power starts at 99.
			m_Power = hero.Data.StartNengliang + (int)extraPower.ToFloat();
			if (m_Power >= MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax)
			{
				m_Power = MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax - 1;
			}
		}

		public int Power
		{
			get{return m_Power;}
		}

		public void AddPower(int value, bool showValue)
		{
			// Input is ignored when the IsDead flag is set, when the gauge is already full, or when
			// the value is not positive. The full event therefore fires once per fill.
			if (m_Hero.IsDead || m_Power >=MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax || value <= 0)
			{
				return;
			}
			// Overshoot is clamped to the maximum, and PowerFull is raised only on the crossing
			// call. With power 95, max 100 and +10, power becomes 100, the event fires, and the
			// panel is told +10.
			m_Power += value;
			if (m_Power >= MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax)
			{
				m_Power =MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax;
				m_Hero.OwnerBattlefield.Event.PowerFull(m_Hero);
			}
			RefreshView(showValue ? value : 0);
		}

		public void ReducePower(int value, bool refresh = false)
		{
			// Floors at 0 and refreshes the panel only when asked. ClearPower, by contrast, always
			// refreshes.
			m_Power -= value;
			if (m_Power < 0)
			{
				m_Power = 0;
			}
			if(refresh)
			{
				RefreshView(0);
			}
		}

		public void ClearPower()
		{
			m_Power = 0;
			RefreshView(0);
		}

		public void RefreshView(int addedValue)
		{
			// Sends the battlefield's TotalLostTime, the fill ratio (50 of 100 gives 0.5) and the
			// amount to display.
			m_Hero.OwnerArmySquare.OverheadPanel.AddPowerChange(m_Hero.OwnerBattlefield.TotalLostTime,(float)m_Power /MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax, addedValue);
		}

		public bool IsFull
		{
			// Exact equality works because AddPower clamps to exactly NengliangMax.
			get{return m_Power == MonoEX.Singleton<SData_FightKeyValue>.Single.NengliangMax;}
		}
	}

	public class ArmyPowerAttr	// 一方的连斩记录
	{
		public int LianzhanCount = 0;
	}

	public class BattlefieldPowerAttr	// 战场双方的能量属性
	{
		ArmyPowerAttr m_AttackerAttr = PrivaLix.Create<ArmyPowerAttr> (new ArmyPowerAttr ());
		ArmyPowerAttr m_DefenderAttr = PrivaLix.Create<ArmyPowerAttr> (new ArmyPowerAttr ());

		public ArmyPowerAttr GetAttr (ArmyFlag flag)
		{
			// Any flag other than Attacker, including None and All, gets the defender record.
			return flag == ArmyFlag.Attacker ? m_AttackerAttr : m_DefenderAttr;
		}
	}

	public class PowerManager	// 能量值Mgr
	{
		AI_Battlefield m_Battlefield;

		public PowerManager (AI_Battlefield battlefield)
		{
			m_Battlefield = battlefield;
			// Handlers start receiving battlefield events as soon as the manager is constructed.
			battlefield.Event.OnHeroDie += OnHeroDie;
			battlefield.Event.OnSoldiersDie += OnSoldiersDie;
			battlefield.Event.OnSkillRelease += OnSkillRelease;
			battlefield.Event.OnLianzhan += OnLianzhan;
			battlefield.Event.OnHeroLostHP += OnHeroLostHP;
		}

		void OnHeroDie(AI_Hero hero, AI_FightUnit killer)
		{
			// A killer carrying the IsDead flag, or a null killer, gets nothing. An army's kill
			// credits its leading hero, and otherwise a hero killer is credited directly.
			if (killer == null || killer.IsDead) {
				return;
			}
			AI_Soldier killerArmy = killer as AI_Soldier;
			if (killerArmy != null && killerArmy.OwnerArmySquare.Hero != null && killerArmy.OwnerArmySquare.Hero.PowerAttr != null) {
				// If the army has no hero, the else branch's cast to AI_Hero fails for a soldier
				// killer, so nothing is credited.
				killerArmy.OwnerArmySquare.Hero.PowerAttr.AddPower (MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToHeroNengliang, true);
			} else {
				AI_Hero killerHero = killer as AI_Hero;
				if (killerHero != null && killerHero.PowerAttr != null) {
					killerHero.PowerAttr.AddPower (MonoEX.Singleton<SData_FightKeyValue>.Single.HeroToHeroNengliang, true);
				}
			}
		}

		void OnSoldiersDie(AI_Soldier soldiers, AI_FightUnit killer)
		{
			// Soldier kills credit the killer's leading hero with ArmyToArmyNengliang, and hero
			// killers get HeroToArmyNengliang; neither amount is displayed. A null killer fails
			// both casts. Dead heroes are filtered inside AddPower.
			AI_Soldier killerArmy = killer as AI_Soldier;
			if (killerArmy != null) {
				AI_Hero leader = killerArmy.OwnerArmySquare.Hero;
				if (leader == null || leader.PowerAttr == null) {
					return;
				}
				leader.PowerAttr.AddPower (MonoEX.Singleton<SData_FightKeyValue>.Single.ArmyToArmyNengliang, false);
			} else {
				AI_Hero killerHero = killer as AI_Hero;
				if (killerHero != null && killerHero.PowerAttr != null) {
					killerHero.PowerAttr.AddPower (MonoEX.Singleton<SData_FightKeyValue>.Single.HeroToArmyNengliang, false);
				}
			}
		}

		void OnSkillRelease(AI_Hero hero, Skill skill)
		{
			if (hero.PowerAttr == null) {
				return;
			}
			// Zero or negative Nengliangzhi values are ignored by AddPower.
			hero.PowerAttr.AddPower (skill.Nengliangzhi, false);
		}

		void OnHeroLostHP(AI_Hero hero, int lostHp, int currentHp)
		{
			if (hero.PowerAttr == null) {
				return;
			}
			hero.PowerAttr.LostHpAccumulated += lostHp;
			// One step is a thousandth of the value FinalMaxHP. For example, at 5000 a step is 5, so
			// 12 HP lost gives 12 / 5 * rate, truncated. The remainder is dropped when the total
			// resets to 0.
			float hpStep = hero.FinalMaxHP / 1000F;
			// The comparison is strict, so at FinalMaxHP 5000 more than 5 HP must accumulate
			// before any power is added.
			if (hero.PowerAttr.LostHpAccumulated > hpStep) {
				hero.PowerAttr.AddPower ((int)(hero.PowerAttr.LostHpAccumulated / hpStep * MonoEX.Singleton<SData_FightKeyValue>.Single.HpLostNengliang), false);
				hero.PowerAttr.LostHpAccumulated = 0;
			}
		}

		void OnLianzhan(AI_FightUnit unit, int killCount, int lianzhanCount)
		{
			// Each side shares one streak record, and a count below 1 resets it.
			ArmyPowerAttr attr = unit.OwnerBattlefield.BattlefieldPowerAttr.GetAttr (unit.Flag);
			if (lianzhanCount < 1) {
				attr.LianzhanCount = 0;
			} else {
				// Streak levels are the count divided by LianzhanNumNengliang, truncated. With 5
				// per level, a stored 4 and a new 11, the old level is 0 and the new level is 2,
				// so levels 1 and 2 pay out. The stored count changes only when the level rises.
				int newLevel = (int)(lianzhanCount / (float)MonoEX.Singleton<SData_FightKeyValue>.Single.LianzhanNumNengliang);
				int oldLevel = (int)(attr.LianzhanCount / (float)MonoEX.Singleton<SData_FightKeyValue>.Single.LianzhanNumNengliang);
				if (newLevel > oldLevel) {
					attr.LianzhanCount = lianzhanCount;
					int addPower = 0;
					for (int level = oldLevel; level < newLevel; level++) {
						float grow = MonoEX.Singleton<SData_GrowWithLv>.Single.Get (MonoEX.Singleton<SData_FightKeyValue>.Single.LianzhanNengliangGrowID, level + 1);
						// Each crossed level adds LianzhanNengliang times that level's growth
						// value, truncated per level before summing.
						addPower += (int)(MonoEX.Singleton<SData_FightKeyValue>.Single.LianzhanNengliang * grow);
					}
					List<ArmySquare> armyList = m_Battlefield.m_ArmySquareList;
					int count = armyList.Count;
					// Every army on the unit's side whose hero has a PowerAttr receives the same
					// total, shown on its panel.
					for (int i = 0; i < count; i++) {
						ArmySquare army = armyList[i];
						if (army.flag == unit.Flag && army.Hero != null && army.Hero.PowerAttr != null) {
							army.Hero.PowerAttr.AddPower (addPower, true);
						}
					}
				}
			}
		}
	}
}
