namespace QKSDKUtils
{
    /// <summary>
    /// QKSDK的返回信息结构
    /// </summary>
	public class QKSDKReturn
	{
        /// <summary>
        /// 错误代码
        /// </summary>
		public int ErrorCode;
        /// <summary>
        /// 错误信息
        /// </summary>
		public string ErrorMsg;
        /// <summary>
        /// 返回内容
        /// </summary>
		public string Content;

		/// <summary>
		/// ErrorCode -1 means a return that was never filled in reads as a failure.
		/// </summary>
		public QKSDKReturn()
		{
			ErrorCode = -1;
			ErrorMsg = "No Msg";
			Content = "No Content";
		}
		
		/// <summary>
		/// 新建返回出错信息的返回信息
		/// </summary>
		/// <returns>The error data.</returns>
		/// <param name="errorCode">Error code.</param>
		public static QKSDKReturn NewError(int errorCode)
		{
			// The message is empty, not "No Msg".
			return NewError(errorCode, string.Empty);
		}
		
		/// <summary>
		/// 新建返回出错信息和错误信息的返回信息
		/// </summary>
		/// <returns>The error data.</returns>
		/// <param name="errorCode">Error code.</param>
		/// <param name="msg">Message.</param>
		public static QKSDKReturn NewError(int errorCode, string msg)
		{
			// Content is emptied so that error returns never carry the "No Content" default.
			return new QKSDKReturn()
			{
				ErrorCode = errorCode,
				ErrorMsg = msg,
				Content = string.Empty
			};
		}
		
		/// <summary>
		/// Nes the ok.
		/// </summary>
		/// <returns>The ok.</returns>
		/// <param name="content">Content.</param>
		public static QKSDKReturn NewOK(string content)
		{
			// ErrorCode 0 marks success. Any other code is an error.
			return new QKSDKReturn()
			{
				ErrorCode = 0,
				ErrorMsg = "Success",
				Content = content
			};
		}
	}
	
}
