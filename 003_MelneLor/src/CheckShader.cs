/*
 * Reassigns each scene renderer's material shader to the shader found under the same name, in one
 * pass each time the UpdateShader flag is set. Start records the singleton and keeps the shaders
 * loaded from Resources/Shader/Shaders in a list. Update runs Check on the frame it sees the flag
 * and then clears it. Check caches resolved shaders by name in dict, so a name that resolves is
 * looked up with Shader.Find only once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 创建时间：2018/3/1
/// 文件功能描述：检查场景Shader完整性
/// </summary>
public class CheckShader : MonoBehaviour
{

    /// <summary>
    /// 单例
    /// </summary>
    public static CheckShader inst = null;
    /// <summary>
    /// Null until Start has run.
    /// </summary>
    public static CheckShader Single
    {
        get
        {
            return inst;
        }
    }

    // Use this for initialization
    void Start()
    {
        inst = this;

        //加载资源维持着引用  
        var l_objs = Resources.LoadAll("Shader/Shaders");
        for (int i = 0; i < l_objs.Length; i++)
        {
            Shader l_shader = l_objs[i] as Shader;
            shaders.Add(l_shader);
        }
    }

    public bool UpdateShader = false;

    // Update is called once per frame
    void Update()
    {
        if (UpdateShader)
        {
            // Cleared before Check so that setting the flag once triggers exactly one pass.
            UpdateShader = false;
            Check();
        }
    }
    private void Check()
    {
        Object[] l_list = FindObjectsOfType(typeof(GameObject));
        CLog.Log("gameObjects length" + l_list.Length);

        //遍历场景所有物体
        for (int i = 0; i < l_list.Length; i++)
        {
            GameObject go = l_list[i] as GameObject;
            if (go == null)
                continue;

            // Inactive children are included. As every GameObject is visited, a renderer under
            // nested objects is handled once per ancestor, which the dict keeps cheap.
            Renderer[] textures = go.GetComponentsInChildren<Renderer>(true);
            if (textures.Length == 0)
                continue;

            //遍历子物体所有 
            for (int j = 0; j < textures.Length; j++)
            {

                if (textures[j].sharedMaterial != null && textures[j].sharedMaterial.shader != null)
                {
                    if (!dict.ContainsKey(textures[j].material.shader.name))
                    {
                        string l_shaderName = textures[j].material.shader.name;
                        textures[j].sharedMaterial.shader = Shader.Find(l_shaderName);
                        // A name Shader.Find cannot resolve is logged and not cached, so it is
                        // looked up again for the next renderer that uses it.
                        if (textures[j].sharedMaterial.shader == null)
                            CLog.LogError("gameObjects[i]  name ContainsKey" + textures[j].gameObject.name + " " + l_shaderName);
                        if (textures[j].sharedMaterial.shader != null)
                            dict.Add(textures[j].material.shader.name, textures[j].sharedMaterial.shader);
                    }
                    else
                    {
                        textures[j].sharedMaterial.shader = dict[textures[j].material.shader.name];
                    }
                }
            }
        }
    }

    public Dictionary<string, Shader> dict = MemoryManage.Create<Dictionary<string, Shader>>(new Dictionary<string, Shader>());
    public List<Shader> shaders = MemoryManage.Create<List<Shader>>(new List<Shader>());

    List<Material> mats = MemoryManage.Create<List<Material>>(new List<Material>());

}
