/// <summary>
/// Static facade whose methods each forward one call: player-pref key reads and writes go to
/// CPlayerPrefs.Single, and game rating and quality settings go to YQ2EvaluateIntfs.Single.
/// </summary>
public class UserDatas  {
	#region player pref
	/// <summary>
    /// 方便进行网游选去修改数据连接方式
	/// </summary>
	/// <param name="key"></param>
	public static void UpdateAllUserDate(string key)
	{
		CPlayerPrefs.Single.UpdateAllUserDate(key);
	}
	
	public static void SetUserData(string key,string v)
	{
		CPlayerPrefs.Single.SetUserDate(key,v);
	}
	
	public static string GetUserData(string key)
	{
		return CPlayerPrefs.Single.GetUserDate(key);
	}
	#endregion

	public static void ToEvaluateUsGame()
	{
		YQ2EvaluateIntfs.Single.ToEvaluateUsGame();
	}
	public static void SetQuality(string key)
	{
		YQ2EvaluateIntfs.Single.SetQuality(key);
	}
}
