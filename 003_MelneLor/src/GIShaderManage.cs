/*
 * Holds two inspector-set arrays: shader types and shader names.
 */
using UnityEngine;

//用于获取shader类型、shaderID
internal class GIShaderManage : MonoBehaviourSingleton<GIShaderManage>
{
    public GIShaderType[] ShaderTypes;//shader类型
    public string[] ShaderNames;//shader名字
}
