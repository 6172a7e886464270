using System;
namespace MelneLor
{
	public class FightGrid
	{
		public readonly float X;
		public readonly float Z;
		public readonly byte Column;readonly public byte Row;
		public AI_FightUnit Unit;
		public FightGrid(byte column,byte row,float x,float z)
		{
			Column=column;Row=row;
		X=x;Z=z;
		}
		public float DistanceTo(FightGrid other)
		{
			float	D402		=X-other.X;
			float	C864		=Z-other.Z;
			return	(float)Math.Sqrt(D402*D402+C864*C864);
		}
		static public bool IsFree(FightGrid grid)
		{
			return grid!=null && !grid.IsOccupied;
		}
		public float P183D
		{
			get
			{
				return Row;
			}
		}
		public bool IsOccupied
		{
			get
			{
				return Unit!=null;
			}
		}
		/// <summary>
		/// Returns the unit nearest this cell among its own occupant and neighbours 3 to 8, or null
		/// if the best is more than half of ColumnSpacing away.
		/// </summary>
		public AI_FightUnit NearestUnit(float time,GridMap gridMap)
		{
			float	result		=9999;
			AI_FightUnit	dest		=null;
			if( IsOccupied )
			{
				float	ownX	;
				float	ownY	;
				Unit.GetWorldPos(time,out ownX,out ownY)
				;float ownDist=AIExtension.Distance(X,Z,ownX,ownY);
				if(Unit.ModelRange>0 )
				{
					// A positive ModelRange lowers the distance by that many ColumnSpacing units, favouring
					// those units.
					ownDist-=BaseMap.ColumnSpacing*Unit.ModelRange;
				}
				if(ownDist<result)
				{
					dest=Unit;result=ownDist;
				}
			}
			for(int index=3;index<9;index++)
			{
				FightGrid neighbor
					=gridMap.GetNeighbor( Column,Row,index);
				if( neighbor == null ||!neighbor.IsOccupied )
				{
					continue;
				}
				AI_FightUnit	occupant	=neighbor.Unit;
				if(occupant.IsDead)
				{
					continue;
				}
				float	posX	;
				float	posY	;
				occupant.GetWorldPos(time,out posX,out posY)
				;float dist=AIExtension.Distance(X,Z,posX,posY);
				if(occupant.ModelRange >0)
				{
					dist-=BaseMap.ColumnSpacing*occupant.ModelRange;
				}
				if(dist<result)
				{
					dest=occupant;result=dist;
				}
			}
			// An empty cell with no usable neighbour returns null, since result stays at 9999.
			return dest==null || result>BaseMap.ColumnSpacing/2f ?null:dest;
		}
	}
}
