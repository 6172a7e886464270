/*
 * Two generic singleton holders, each closed type with its own static instance. NSSingleton
 * creates its instance only in AutoInstance, and Single returns null before that or after Release.
 * NSSingletonAuto creates its instance on first access to Single.
 */
using System;

namespace MibeVio
{
    /// <summary>
    /// 单件基类
    /// </summary>
	public class NSSingleton<T> where T : class, new()
	{
        /// <summary>
        /// 唯一实例
        /// </summary>
		private static T _Single;

		public static T Single
		{
			get
			{
				return _Single;
			}
		}

        public static void AutoInstance() {
			if (_Single == null) {
				_Single = MemoryManage.Create(new T ());
			}
        }

		public static void Release()
		{
			_Single = null;
		}
	}

    /// <summary>
    /// 单例基类，用于子类单件
    /// </summary>
	/// <typeparam name="T"></typeparam>
	public class NSSingletonAuto<T> where T : class, new()
	{
		/// <summary>
		/// 唯一实例
		/// </summary>
		private static T _Single;

		public static T Single
		{
			get
			{
				if(null == _Single) {
					_Single = MemoryManage.Create(new T ());
				}
				return _Single;
			}
		}
	}
}
