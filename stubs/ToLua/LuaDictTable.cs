// Stand-in for ToLua's LuaDictTable: the key/value pairs of a Lua table, copied into C#.
using System.Collections;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaDictTable
    {
        internal readonly Dictionary<object, object> dict = new Dictionary<object, object>();

        public Hashtable ToHashtable()
        {
            Hashtable h = new Hashtable();
            foreach (var kv in dict) h[kv.Key] = kv.Value;
            return h;
        }
    }
}
