using System;
namespace MelneLor
{
	public class FightGrid
	{
		public readonly float F528C;
		public readonly float F4449993;
		public readonly byte F445E2E;readonly public byte F446F4BB;
		public AI_FightUnit F6956;
		public FightGrid(byte A_0,byte A_1,float A_2,float A_3)
		{
			F445E2E=A_0;F446F4BB=A_1;
		F528C=A_2;F4449993=A_3;
		}
		public float M480E(FightGrid A_0)
		{
			float	D402		=F528C-A_0.F528C;
			float	C864		=F4449993-A_0.F4449993;
			return	(float)Math.Sqrt(D402*D402+C864*C864);
		}
		static public bool M409D373(FightGrid A_0)
		{
			return A_0!=null && !A_0.P8CD8;
		}
		public float P183D
		{
			get
			{
				return F446F4BB;
			}
		}
		public bool P8CD8
		{
			get
			{
				return F6956!=null;
			}
		}
		/// <summary>
		/// Returns the unit nearest this cell among its own occupant and neighbours 3 to 8, or null
		/// if the best is more than half of PA39F away.
		/// </summary>
		public AI_FightUnit M8C0D(float A_0,TEEAF A_1)
		{
			float	result		=9999;
			AI_FightUnit	dest		=null;
			if( P8CD8 )
			{
				float	ownX	;
				float	ownY	;
				F6956.GetWorldPos(A_0,out ownX,out ownY)
				;float ownDist=AIExtension.Distance(F528C,F4449993,ownX,ownY);
				if(F6956.ModelRange>0 )
				{
					// A positive ModelRange lowers the distance by that many PA39F units, favouring
					// those units.
					ownDist-=TEEAF.PA39F*F6956.ModelRange;
				}
				if(ownDist<result)
				{
					dest=F6956;result=ownDist;
				}
			}
			for(int index=3;index<9;index++)
			{
				FightGrid neighbor
					=A_1.MD331( F445E2E,F446F4BB,index);
				if( neighbor == null ||!neighbor.P8CD8 )
				{
					continue;
				}
				AI_FightUnit	occupant	=neighbor.F6956;
				if(occupant.IsDead)
				{
					continue;
				}
				float	posX	;
				float	posY	;
				occupant.GetWorldPos(A_0,out posX,out posY)
				;float dist=AIExtension.Distance(F528C,F4449993,posX,posY);
				if(occupant.ModelRange >0)
				{
					dist-=TEEAF.PA39F*occupant.ModelRange;
				}
				if(dist<result)
				{
					dest=occupant;result=dist;
				}
			}
			// An empty cell with no usable neighbour returns null, since result stays at 9999.
			return dest==null || result>TEEAF.PA39F/2f ?null:dest;
		}
	}
}
