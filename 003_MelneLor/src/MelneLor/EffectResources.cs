namespace MelneLor
{
	/// <summary>
	/// What an effect actor (DrawEffect) shows: which effect, for how long, where and facing where.
	/// </summary>
	public struct EffectResources
	{
		public int AudioFxID;
		public float LiveTime;
		public float x;
		public float y;
		public float z;
		public float dirx;
		public float dirz;
		public bool NeedPostMoveEvent;
	}
}
