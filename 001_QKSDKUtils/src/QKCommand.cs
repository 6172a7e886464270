using System;
using System.Collections.Generic;

namespace QKSDKUtils
{
	/// <summary>
	/// A named message carrying params and returns. Listeners are kept in one static registry
	/// shared by every instance, keyed by command name.
	/// </summary>
	public class QKCommand
	{
		/// <summary>
		/// The command listener.
		/// </summary>
		public delegate void QKCommandListener (QKCommand cmd);
		/// <summary>
		/// The name of the cmd.
		/// </summary>
		string mCmdName = string.Empty;
		/// <summary>
		/// The cmd tag.
		/// </summary>
		string mCmdTag = string.Empty;
		
		/// <summary>
		/// The listener.
		/// </summary>
		static Dictionary<string, List<QKCommandListener>> mListener = new Dictionary<string, List<QKCommandListener>> ();
		
		/// <summary>
		/// 名字
		/// </summary>
		/// <value>The name.</value>
		public  string Name {
			get { return mCmdName; }
		}
		
		/// <summary>
		/// 标记
		/// </summary>
		/// <value>The tag.</value>
		public string Tag {
			get { return mCmdTag; }
		}
		
		/// <summary>
		/// The params.
		/// </summary>
		Dictionary<string,object> mParams = new Dictionary<string, object> ();
		
		/// <summary>
		/// 参数
		/// </summary>
		/// <value>The params.</value>
		public virtual Dictionary<string,object> Params {
			get { return mParams; }
		}
		
		/// <summary>
		/// The returns.
		/// </summary>
		Dictionary<string,object> mReturns = new Dictionary<string, object> ();
		/// <summary>
		/// The returns.
		/// </summary>
		/// <value>The returns.</value>
		public virtual Dictionary<string,object> Returns {
			get { return mReturns; }
		}

		public QKCommand (string cmdName, string tag="")
		{
			mCmdName = cmdName;
			mCmdTag = tag;
		}

		/// <summary>
		/// Adds the param.
		/// </summary>
		/// <returns>The param.</returns>
		/// <param name="key">Key.</param>
		/// <param name="obj">Object.</param>
		public virtual QKCommand AddParam (string key, object obj)
		{
			// Overwrites any earlier value under the same key. Returns this so calls can be
			// chained.
			mParams [key] = obj;
			return this;
		}
		
		/// <summary>
		/// Adds the return.
		/// </summary>
		/// <returns>The return.</returns>
		/// <param name="key">Key.</param>
		/// <param name="obj">Object.</param>
		public virtual QKCommand AddReturn (string key, object obj)
		{
			mReturns [key] = obj;
			return this;
		}
		
		/// <summary>
		/// Send this instance.
		/// </summary>
		public virtual QKCommand  Send ()
		{
			// Listeners run synchronously on the calling thread. Returns become readable once Send
			// returns.
			Send (this);
			return this;
		}
		
		/// <summary>
		/// 注册一个监听器，监听某个命令
		/// </summary>
		/// <param name="cmdName">命令名字</param>
		/// <param name="listener">监听器</param>
		public static void RegListener (string cmdName, QKCommandListener listener)
		{
			lock (mListener) {
				if (!mListener.ContainsKey (cmdName)) {
					mListener.Add (cmdName, new List<QKCommandListener> ());
				}
                // A delegate already registered under this name is not added twice.
                if (!mListener[cmdName].Contains(listener))
                {
				    mListener [cmdName].Add (listener);
                }
			} 
		}
		
		/// <summary>
		/// 反注册一个监听器，监听某个命令
		/// </summary>
		/// <param name="cmdName">命令名字</param>
		/// <param name="listener">监听器</param>
		public static void UnRegListener (string cmdName, QKCommandListener listener)
		{
			lock (mListener) {
				if (mListener.ContainsKey (cmdName)) {
					// An emptied list stays in the registry. ClearListener removes the entry
					// itself.
					mListener [cmdName].Remove (listener);
				}
			}
		}
		
		/// <summary>
		/// 清除该命令下的所有监听器。
		/// </summary>
		/// <param name="cmdName">Cmd name.</param>
		public static void ClearListener (string cmdName)
		{
			lock (mListener) {
				if (mListener.ContainsKey (cmdName)) {
					mListener.Remove (cmdName);
				}
			}
		}
		
		/// <summary>
		/// 获取对应的参数
		/// </summary>
		/// <returns>The param as string.</returns>
		/// <param name="key">Key.</param>
		public string GetParamAsString (string key)
		{
			// A missing key gives empty, and a null value gives null. A non-string value throws
			// InvalidCastException.
			if (mParams.ContainsKey (key))
				return (string)mParams [key];
			
			return string.Empty;
		}
		
		/// <summary>
		/// Gets the param as int.
		/// </summary>
		/// <returns>The param as int.</returns>
		/// <param name="key">Key.</param>
		public int GetParamAsInt (string key)
		{
			return GetParamAs<int> (key);
		}
		public bool GetParamAsBool (string key)
		{
			return GetParamAs<bool> (key);
		}
		public long GetParamAsLong (string key)
		{
			return GetParamAs<long> (key);
		}
		public float GetParamAsFloat (string key)
		{
			return GetParamAs<float> (key);
		}

		/// <summary>
		/// Unboxing needs the exact stored type. An int stored and read with GetParamAsLong throws.
		/// A missing key gives default(T).
		/// </summary>
		public T GetParamAs<T>(string key) where T : struct
		{
			if (mParams.ContainsKey(key))
				return (T)mParams[key];

			return default(T);
		}
		
		/// <summary>
		/// 获得返回值
		/// </summary>
		/// <returns>The return as string.</returns>
		/// <param name="key">Key.</param>
		public string GetReturnAsString (string key)
		{
			if (mReturns.ContainsKey (key))
				return (string)mReturns [key];
			return string.Empty;
		}
		
		/// <summary>
		/// Gets the return as int.
		/// </summary>
		/// <returns>The return as int.</returns>
		/// <param name="key">Key.</param>
		public int GetReturnAsInt (string key)
		{
			return this.GetReturnAs<int> (key);
		}
		public bool GetReturnAsBool (string key)
		{
			return this.GetReturnAs<bool> (key);
		}
		public long GetReturnAsLong (string key)
		{
			return this.GetReturnAs<long> (key);
		}
		public float GetReturnAsFloat (string key)
		{
			return this.GetReturnAs<float> (key);
		}

		/// <summary>
		/// Same rules as GetParamAs: the stored type must match exactly, and a missing key gives
		/// default(T).
		/// </summary>
		public T GetReturnAs<T>(string key) where T : struct
		{
			if (mReturns.ContainsKey(key))
				return (T)mReturns[key];

			return default(T);
		}
		
		/// <summary>
		/// 发送命令，触发对应的监听器
		/// </summary>
		/// <param name="cmd">Cmd.</param>
		protected static void Send (QKCommand cmd)
		{
			List<QKCommandListener> listeners = null;
			
			// The list is copied under the lock and invoked outside it. A listener may register or
			// unregister during dispatch without breaking enumeration. One removed mid-dispatch
			// still receives this call.
			lock (mListener) {
				if (mListener.ContainsKey (cmd.mCmdName)) {
					listeners = new List<QKCommandListener> (mListener [cmd.mCmdName]);
				}
			}
			
			if (listeners != null) {
				// An exception from one listener stops the rest and propagates to the sender.
				foreach (var l in listeners) {
					l (cmd);
				}
			}
		}
		
		
	}
	
}
