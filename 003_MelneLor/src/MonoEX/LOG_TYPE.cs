namespace MonoEX
{
	/// <summary>
	/// 类型
	/// </summary>
	public enum LOG_TYPE
	{
		/// <summary>
		/// 信息
		/// </summary>
		LT_INFO = 0,
		/// <summary>
		/// 警告
		/// </summary>
		LT_WARNING = 1,
		/// <summary>
		/// 错误
		/// </summary>
		LT_ERROR = 2,
		/// <summary>
		/// 调试
		/// </summary>
		LT_DEBUG = 3,
		/// <summary>
		/// 致命的
		/// </summary>
		LT_FATAL = 4
	}
}
