/*
 * Holds a list of RangeGrid entries; Clone fills a new holder's list with each entry's Clone, in
 * the same order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class RangeGrids
{
	public List<RangeGrid> Grids = PrivaLix.Create<List<RangeGrid>>(new List<RangeGrid>());

	public RangeGrids Clone()
	{
		RangeGrids obj = PrivaLix.Create<RangeGrids>(new RangeGrids());
		foreach (RangeGrid current in this.Grids)
		{
			obj.Grids.Add(current.Clone());
		}
		return obj;
	}
}
