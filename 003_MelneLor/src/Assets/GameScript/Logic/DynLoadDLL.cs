/*
 * Loads a .NET assembly from a Base64 string and calls a Register(LuaState) method on the types
 * named in ClassList. Separately, it writes or deletes assembly files under dllPath. The expected
 * order is: set DLLBase64String, call LoadDynDLL to fill the type list, fill ClassList, then call
 * Register. CreateNewDLL, DeleteOldDLL and CheckCanLoad stand alone and do not touch the loaded
 * assembly or type list. Single holds the first instance constructed unless Lua replaces it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using LuaInterface;
using System.IO;

namespace Assets.GameScript.Logic
{
    public class DynLoadDLL
    {
        public static DynLoadDLL Single = null;
        Assembly asse;
        public List<string> ClassList = new List<string>();
        public string dllPath = Application.persistentDataPath;
        Type[] tps;
        LuaState lua = LuaState.Get();

        string m_DLLFileName = "TestDLL.dll";
        public string DLLBase64String = string.Empty;

        public DynLoadDLL()
        {
            // Later instances leave Single pointing at the first one.
            if (Single == null)
            {
                Single = this;
            }
        }

        /// <summary>
        /// For each name in ClassList, every loaded type whose simple Name matches is built with
        /// its parameterless constructor. Its public Register method is then called with the Lua
        /// state inside an unnamed module. Without a prior LoadDynDLL the type list is null and the
        /// loop throws. That failure, like any other, is logged and stops the remaining names.
        /// </summary>
        public void Register()
        {
            try
            {
                for (int i = 0; i < ClassList.Count; i++)
                {
                    foreach (var tp in tps)
                    {
                        if (tp.Name == ClassList[i])
                        {
                            ConstructorInfo constructorInfo = tp.GetConstructor(Type.EmptyTypes);
                            object obj = constructorInfo.Invoke(new object[] { });

                            MethodInfo method = tp.GetMethod("Register");
                            lua.BeginModule(null);
                            method.Invoke(obj, new object[] { lua });
                            lua.EndModule();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                CLog.LogError(err.ToString());
            }
        }

        /// <summary>
        /// Errors are logged, not thrown. A failed decode or load keeps the earlier assembly and
        /// type list.
        /// </summary>
        public void LoadDynDLL()
        {
            try
            {
                byte[] assembly = Convert.FromBase64String(DLLBase64String);
                asse = Assembly.Load(assembly);
                tps = asse.GetTypes();
            }
            catch (Exception err)
            {
                CLog.LogError("Assembly.LoadFile " + err.ToString());
            }
        }
        public string DLLFileName
        {
            get { return m_DLLFileName; }
            set { m_DLLFileName = value; }
        }


        public bool CreateNewDLL(string DLLContent)
        {
            // Example: dllPath "root" and DLLFileName "TestDLL.dll" give "root/TestDLL.dll".
            string absPath = dllPath + "/" + DLLFileName;
            // Decoding happens before any try block, so malformed Base64 throws to the caller.
            byte[] bytes = Convert.FromBase64String(DLLContent);
            try
            {
                // An existing file is removed first. If removal fails, the method logs and returns
                // false without writing.
                if (File.Exists(absPath))
                {
                    File.Delete(absPath);
                }
            }
            catch (Exception err)
            {
                CLog.LogError(err.ToString());
                return false;
            }

            using (FileStream io = new FileStream(absPath, FileMode.OpenOrCreate))
            {
                if (io == null)
                {
                    CLog.LogError("WriteFile io == null absPath:" + absPath);
                    return false;
                }
                // Write failures are logged, not thrown.
                try
                {
                    io.Write(bytes, 0, bytes.Length);
                    io.Flush();
                    io.Close();
                }
                catch (Exception err)
                {
                    CLog.LogErrorFormat("写文件{0}失败:{1}", absPath, err);
                }
                finally
                {
                    if (io != null)
                        io.Close();
                }
            }
            return true;
        }
        public void DeleteOldDLL(string dllName)
        {
            string absPath = dllPath + "/" + dllName;
            try
            {
                if (File.Exists(absPath))
                {
                    File.Delete(absPath);
                }
            }
            catch (Exception err)
            {
                CLog.LogError(err.ToString());
            }
        }
        public bool CheckCanLoad(string name)
        {
            // Decodes its argument as Base64 and loads it. Decode or load failures are not caught
            // here and propagate.
            byte[] assembly = Convert.FromBase64String(name);
            Assembly ass = Assembly.Load(assembly);
            if (ass != null)
                return true;
            return false;
        }

        public static void Init()
        {
            new DynLoadDLL();
        }

    }
}
