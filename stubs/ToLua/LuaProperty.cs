// Stand-in for ToLua's LuaProperty: a C# property reached by reflection; Get/Set read the target object
// (slot 2) and the value (slot 3) from the Lua stack.
using System;
using System.Reflection;

namespace LuaInterface
{
    public class LuaProperty
    {
        readonly PropertyInfo property;
        readonly Type kclass;

        public LuaProperty(PropertyInfo prop, Type t)
        {
            property = prop;
            kclass = t;
        }

        public int Get(IntPtr L)
        {
            object o = ToLua.CheckObject(L, 2, kclass);
            ToLua.Push(L, property.GetValue(o, null));
            return 1;
        }

        public int Set(IntPtr L)
        {
            object o = ToLua.CheckObject(L, 2, kclass);
            object v = ToLua.ToVarObject(L, 3);
            if (v != null && !property.PropertyType.IsInstanceOfType(v)) v = Convert.ChangeType(v, property.PropertyType);
            property.SetValue(o, v, null);
            return 0;
        }
    }
}
