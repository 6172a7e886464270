/*
 * Plain data holder: a float id, a duringTime and a list of ClsProp entries.
 */
using System.Collections.Generic;

public class ClsState
{
	public float duringTime;

	public float id;

	public List<ClsProp> list = new List<ClsProp>();
}
