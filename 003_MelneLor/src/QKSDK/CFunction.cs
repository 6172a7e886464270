/*
 * Builds signed, encrypted request bodies for the SDK server and decodes its replies. A request's
 * parameters are JSON-encoded and encrypted with the app secret, then wrapped in an envelope of
 * app, package, terminal, platform and channel fields. The envelope is signed through the native
 * plugin, JSON-encoded, Base64-encoded and prefixed. Replies are decrypted with the same secret
 * and parsed into QKSDKReturn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QKSDKUtils;


namespace QKSDK
{
static class CFunction
{
    public static string NullStringToEmpty(string content)
    {
        if(String.IsNullOrEmpty(content))
        {
            return String.Empty;
        }else
        {
            return content;
        }
    }

    public static QKSDKReturn ParseWWW(WWW www)
    {
        QKSDKReturn rt = null;
        if (String.IsNullOrEmpty(www.error))
        {
            //Decrypt Str
            rt = JsonHelper.FromJson<QKSDKReturn>(CAES.Dencrypt(SDKInstance.Listener.AppSecret , www.text ));
        }
        else
        {
            // Any transport error becomes code 404 with the error text, whatever the actual
            // failure was.
            rt = QKSDKReturn.NewError(404, www.error);
        }
        return rt;
    }

    

    public static byte[] BuildRequestBuffer(QKCommand cmd)
    {
        return BuildRequestBuffer(CopyCommandParam(cmd));
    }

    public static byte[] BuildRequestBuffer(Dictionary<string, string> param)
    {
        Dictionary<string, string> reqParam = new Dictionary<string, string>();
        reqParam["AppKey"] = SDKInstance.Listener.AppKey;
        reqParam["PInfo"] = JsonHelper.ToJson(SDKPackage.GetPackageInfo() );
        reqParam["SubAppKey"] = SDKInstance.Adapter.GetPluginParam("SubAppKey");

        //Join to encrypt string

        reqParam["Param"] = CAES.Encrypt(SDKInstance.Listener.AppSecret, JsonHelper.ToJson(param));
        reqParam["Terminal"] = JsonHelper.ToJson(SDKInstance.Terminal);
        reqParam["Platform"] = SDKConfig.CurrPlatform;
        reqParam["Channel"] = SDKInstance.Adapter.ChannelName;
        reqParam["Client"] = SDKInstance.Adapter.ClientMd5;

        // The sign is computed from the envelope as filled so far, so fields added after this line
        // are not passed to it.
        reqParam["Sign"] = CSign.NewSign(reqParam, SDKInstance.Listener.AppSecret,new SDKPluginSign());

        return CConvert.ToBytes(String.Format("{0}&{1}" , "1.0.6" , CConvert.ToBase64String(JsonHelper.ToJson( reqParam) ) ));
    }

    public static Dictionary<string, string> CopyCommandParam(QKCommand cmd)
    {
        Dictionary<string, string> resultPair = new Dictionary<string, string>();
        foreach( var kp in cmd.Params)
        {
            // Values are stringified with ToString, so every parameter reaches the server as text.
            resultPair[kp.Key] = kp.Value.ToString();
        }
        return resultPair;
    }


    class SDKPluginSign : CISignMethod
    {
        public String Sign(string str)
        {
            // Signing is delegated to the platform adapter, so the native plugin produces the
            // signature.
            return SDKInstance.Adapter.GetSign(str);
        }
    }
}
}
