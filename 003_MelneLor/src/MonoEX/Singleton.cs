/*
 * Two static instance holders: SingletonAuto creates T on the first read of Single, while
 * Singleton creates T only in AutoInstance and returns null until then or after Release.
 */
namespace MonoEX
{
  
    //单例模式基类------------------------------------------

    //自动创建单例对象, 如果没有挂载单例对象，会自动创建对象并返回
    public class SingletonAuto<T> where T:class,new()
    {
        /// <summary>
        /// Each closed generic type has its own _Single field.
        /// </summary>
        public static T Single
        {
            get
            {
                if (object.ReferenceEquals(_Single, null))
                {
                    _Single = new T();
                }
                return _Single;
            }
        }

        private static T _Single = null;

    }
    public class Singleton<T> where T : class,new()
    {
        public static T Single
        {
            get
            {
                return _Single;
            }
        }

        /// <summary>
        /// Calling it again while an instance exists keeps the existing one.
        /// </summary>
        public static void AutoInstance()
        {
            if (object.ReferenceEquals(_Single, null))
            {
                _Single = new T();
            }
        }
        /// <summary>
        /// Drops the reference only; the next AutoInstance creates a fresh T.
        /// </summary>
        public static void Release()
        {
            _Single = null;
        }
        private static T _Single = null;
    }
}
