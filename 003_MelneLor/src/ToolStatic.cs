/*
 * Computes fingerprints of the game's data tables and hands them to a Lua callback. A Lua caller
 * first registers a target object and function through CheckMD5. The getMd5 coroutine then
 * collects each table singleton's getMd5Str value over several frames and joins them into one
 * string. It MD5-hashes that string to lowercase hex, DES-encrypts the hex and Base64-encodes the
 * result. The value, prefixed with tsOldStr and a colon, goes into srcStr and/or runStr and is
 * pushed to the registered function. The remaining methods are standalone MD5, DES and Triple DES
 * helpers, and the testc variants apply one helper to each table separately.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LuaInterface;
using System.Security.Cryptography;

/// <summary>
/// The class does not derive from MonoBehaviour, so getMd5 only advances when some MonoBehaviour
/// passes the returned enumerator to StartCoroutine. Shared state is kept on the instance returned
/// by Single.
/// </summary>
public class ToolStatic
{
    /// <summary>
    /// Baseline result in the form "prefix:hash". Only a getMd5 run with type 0 writes it, so it
    /// stays empty until the first such run and keeps that value through later type 1 runs.
    /// </summary>
    public string srcStr = "";
    /// <summary>
    /// Latest result in the same "prefix:hash" form, rewritten by every getMd5 run whatever the
    /// type.
    /// </summary>
    public string runStr = "";
    /// <summary>
    /// Text placed before the colon in srcStr and runStr; for example a hash H gives "-100:H".
    /// Nothing in this class assigns it after construction.
    /// </summary>
    public string tsOldStr = "-100";

    /// <summary>
    /// Opaque Lua-side value stored by CheckMD5 and pushed back as the callback's first argument.
    /// </summary>
    private object mLuaObj = null;
    /// <summary>
    /// Callback stored by CheckMD5; getMd5 invokes it only when it is non-null, so a run without
    /// prior registration just logs.
    /// </summary>
    private LuaFunction mLuaFun = null;

    /// <summary>
    /// Static, so it is shared across every instance rather than tied to Single; getMd5 sets it to
    /// true once the combined hash exists.
    /// </summary>
    static bool IsGetFinish = false;

    /// <summary>
    /// Key material for Encrypt and EnCodeUTF8, which both derive their cipher keys from the MD5 of
    /// its UTF-8 bytes. Any change alters every encrypted output, so whatever compares these values
    /// must derive its key the same way.
    /// </summary>
    string md5key = "YOUR_KEY_HERE";
    /// <summary>
    /// Sets the same starting values as the field initializers, so a new instance always begins
    /// with empty results and the "-100" prefix.
    /// </summary>
    public ToolStatic()
    {
        srcStr = "";
        runStr = "";
        tsOldStr = "-100";
    }
    private static ToolStatic m_inst = null;
    /// <summary>
    /// Creates the instance on first read and returns that same object on every later read.
    /// </summary>
    public static ToolStatic Single
    {
        get
        {
            if (m_inst == null) m_inst = new ToolStatic();
            return m_inst;
        }
    }
    /// <summary>
    /// DES-encrypts a string and returns Base64 text. GetMD5Hash_fuhe and testc3 call it. The key
    /// and IV are not stored; they are recomputed from md5key on every call.
    /// </summary>
    string Encrypt(string pToEncrypt)
    {
        byte[] key = new byte[8];
        byte[] iv = new byte[8];
        using (MD5 md5 = MD5.Create())
        {
            // The 16-byte MD5 digest is split into halves. Bytes 0 to 7 become the DES key and
            // bytes 8 to 15 become the IV, so each half is exactly the 8 bytes DES requires.
            var hashMD5 = md5.ComputeHash(Encoding.UTF8.GetBytes(md5key));
            for (int i = 0; i < 8; i++)
            {
                key[i] = hashMD5[i];
                iv[i] = hashMD5[i + 8];
            }
        }
        // The provider keeps its default CBC mode and PKCS7 padding. For example, a 32-byte input
        // is padded to 40 bytes, which Base64 renders as 56 characters ending in "==".
        using (DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider())
        {
            byte[] bt = System.Text.Encoding.UTF8.GetBytes(pToEncrypt);
            cryptoProvider.Key = key;
            cryptoProvider.IV = iv;
            // Collects the ciphertext written through the CryptoStream.
            MemoryStream ms = new MemoryStream();
            CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(),
               CryptoStreamMode.Write);
            cst.Write(bt, 0, bt.Length);
            // Encrypts and writes the final padded block. Without this step the last block would
            // be left out of ms.
            cst.FlushFinalBlock();
            cst.Close();
            // MemoryStream.ToArray still returns the buffer after cst.Close has closed ms, which
            // is why this read can come after the close.
            string strResult = System.Convert.ToBase64String(ms.ToArray());
            ms.Close();
            return strResult;
        }
    }


    //获取MD5  
    private string GetMD5Hash_fuhe(string str)
    {
        // Combined digest used by getMd5 and testc5. The input is hashed to 32 lowercase hex
        // characters, and that hex text is then encrypted by Encrypt, giving a 56-character Base64
        // string.
        MD5 md5Hash = MD5.Create();

        // Convert the input string to a byte array and compute the hash.  
        byte[] data = Encoding.Default.GetBytes(str);

        // The bytes come from Encoding.Default, so for non-ASCII input the digest can differ from
        // GetMd5WithStr, which uses UTF-8.
        byte[] sData = md5Hash.ComputeHash(data);

        // Create a new Stringbuilder to collect the bytes  
        // and create a string.  
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data   
        // and format each one as a hexadecimal string.  
        for (int i = 0; i < sData.Length; i++)
        {
            // "x2" writes each byte as two lowercase hex digits; for example, byte 10 becomes
            // "0a".
            sBuilder.Append(sData[i].ToString("x2"));
        }
        // The hex text itself is the plaintext, so the 32 ASCII characters are what DES encrypts.
        string mm = Encrypt(sBuilder.ToString());
        return mm;
    }
    //int type 0/1
    public int CheckMD5(int type, object luaObj, LuaFunction luaFun)
    {
        // Stores the callback target and function for a later getMd5 run and returns 0. The type
        // argument is not stored here; the caller passes type again to getMd5, which decides
        // whether srcStr is set.
        mLuaObj = luaObj;
        mLuaFun = luaFun;
        return 0;
    }

    /// <summary>
    /// Returns 0 and changes no state.
    /// </summary>
    public int StopG()
    {
        return 0;
    }

    /// <summary>
    /// Unity coroutine that builds the combined fingerprint. Register a callback with CheckMD5
    /// before starting it if Lua should receive the result. If any getMd5Str call throws, the
    /// coroutine ends early: no result is stored, the callback is not invoked and IsGetFinish is
    /// not set.
    /// </summary>
    public IEnumerator getMd5(int type)
    {
        // The pieces are appended back to back with no separator, so the result depends on both
        // their content and their order.
        System.Text.StringBuilder str = new System.Text.StringBuilder();
        // Each table singleton is reached through MonoEX.Singleton<T>.Single, and its getMd5Str
        // value is appended.
        str.Append(MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str());
        // Yielding null resumes on the next frame, which spreads the per-table work over many
        // frames.
        yield return null;
        str.Append(MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_GuildWarFx>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Id2String>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_HeroData>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_EquipData>.Single.getMd5Str());
        yield return null;
        // These two tables are appended within the same frame, with no yield between them.
        str.Append(MonoEX.Singleton<SData_GWStrongHoldData>.Single.getMd5Str());
        str.Append(MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Texiao>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Vibration>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Audio>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Army>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_Skill>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_MapData>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_FightKeyValue>.Single.getMd5Str());
        yield return null;
        str.Append(MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str());
        yield return null;
        // This is the last table. The loop visits 31 tables in a fixed order, and reordering them
        // changes the final hash.
        str.Append(MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str());
        // Produces the 56-character Base64 DES output of the lowercase MD5 hex of the joined
        // string.
        string res = GetMD5Hash_fuhe(str.ToString());
        // Type 0 records a new baseline in both fields. Any other value updates only runStr, so
        // srcStr and runStr can be compared after the tables change.
        if (type == 0)
        {
            srcStr = tsOldStr + ":" + res;
            runStr = tsOldStr + ":" + res;
        }
        else
            runStr = tsOldStr + ":" + res;

        // Set before the callback runs, so the flag is already true while the Lua function
        // executes.
        IsGetFinish = true;

        // Arguments are pushed in this order: the stored object, the type, srcStr and runStr. The
        // Lua function must expect four arguments in that order.
        if (mLuaFun != null)
        {
            // BeginPCall, the pushes, PCall and EndPCall must run as one sequence to form a single
            // protected Lua call.
            mLuaFun.BeginPCall();
            mLuaFun.Push(mLuaObj);
            mLuaFun.Push(type);
            mLuaFun.Push(srcStr);
            mLuaFun.Push(runStr);
            mLuaFun.PCall();
            mLuaFun.EndPCall();
        }
        // Logs the type and both stored strings after the callback has run.
        CLog.Log("getMd5:" + type + " " + srcStr + " " + runStr);

        // One final frame yield before the coroutine completes.
        yield return null;
    }

    //UTF8
    public string EnCodeUTF8(string strText)
    {
        // Triple DES encryption to Base64. The 16-byte MD5 of md5key is used directly as a
        // two-part Triple DES key, and unlike Encrypt no IV is set.
        byte[] key = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(md5key));
        // The provider is never disposed; setting it to null afterwards only drops the local
        // reference.
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        des.Key = key;
        // ECB encrypts each 8-byte block independently, so identical plaintext blocks yield
        // identical ciphertext blocks.
        des.Mode = CipherMode.ECB;
        byte[] data = Encoding.UTF8.GetBytes(strText);
        // TransformFinalBlock pads with the default PKCS7. For example, a 32-byte input becomes 40
        // bytes and then 56 Base64 characters.
        string strResult = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        des = null;
        return strResult;
    }
    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes of str as 32 lowercase hex characters. The empty string
    /// still hashes to a full 32-character value.
    /// </summary>
    public string GetMd5WithStr(string str)
    {
        string result = "";
        /****128位，***/
        byte[] fileData = Encoding.GetEncoding("utf-8").GetBytes(str);
        // A new provider is created on each call and is not disposed.
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] output = md5.ComputeHash(fileData);
        for (int i = 0; i < output.Length; i++)
        {
            // Builds the output by string concatenation, one two-digit lowercase hex pair per
            // byte, so 16 bytes give 32 characters.
            result += output[i].ToString("x2");
        }
        return result;
    }
    //通用的MD5加密方法  
    public string GetMD5Hash2(string str)
    {
        // Create a new instance of the MD5CryptoServiceProvider object.  
        MD5 md5Hash = MD5.Create();

        // Convert the input string to a byte array and compute the hash.  
        byte[] data = Encoding.Default.GetBytes(str);

        // Same digest steps as GetMD5Hash_fuhe but without the encryption step. It also uses
        // Encoding.Default, so for non-ASCII text it can differ from GetMd5WithStr.
        byte[] sData = md5Hash.ComputeHash(data);

        // Create a new Stringbuilder to collect the bytes  
        // and create a string.  
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data   
        // and format each one as a hexadecimal string.  
        for (int i = 0; i < sData.Length; i++)
        {
            sBuilder.Append(sData[i].ToString("x2"));
        }
        // Return the hexadecimal string.  
        return sBuilder.ToString();
    }
    /// <summary>
    /// Hashes a file's bytes. Unlike the string helpers, it returns uppercase hex, so a comparison
    /// with their lowercase output must ignore case.
    /// </summary>
    public string GetMd5WithFile(string filePath)
    {
        // Opening throws, for example FileNotFoundException, when the path is missing.
        // FileShare.Read lets other readers keep the file open meanwhile.
        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] retVal;
        using (fileStream)
        {
            // The using block closes the file even if hashing throws.
            retVal = md5.ComputeHash(fileStream);
        }
        // BitConverter gives uppercase pairs joined by dashes; for example, bytes 0A FF give
        // "0A-FF", which becomes "0AFF" after the dashes are removed.
        string result = BitConverter.ToString(retVal);
        result = result.Replace("-", "");
        return result;
    }

    /// <summary>
    /// Runs every listed table's getMd5Str value through Encrypt on its own and stores the Base64
    /// result under the table's type name.
    /// </summary>
    public void testc3()
    {
        // Each key below is a distinct literal. Repeating one would make Dictionary.Add throw
        // ArgumentException partway through the method.
        Dictionary<string, string> dicMd5 = new Dictionary<string, string>();
        string resultStr = string.Empty;

        // Each entry follows the same three steps: read the table's value, convert it with
        // ToString, then encrypt it before adding it.
        resultStr = MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_SenceDefine", resultStr);

        resultStr = MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_PlayerDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_UIModelDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_UIModelHorseDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_Id2String>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Id2String", resultStr);

        resultStr = MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_YonghuXieyi", resultStr);

        resultStr = MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("Sdata_IllegalWord", resultStr);

        resultStr = MonoEX.Singleton<SData_HeroData>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_HeroData", resultStr);

        resultStr = MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_MonsterData", resultStr);

        resultStr = MonoEX.Singleton<SData_EquipData>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_EquipData", resultStr);

        resultStr = MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_AvatarStyle", resultStr);

        resultStr = MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_GrowWithLv", resultStr);

        resultStr = MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_AudioFx", resultStr);

        resultStr = MonoEX.Singleton<SData_Texiao>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Texiao", resultStr);

        resultStr = MonoEX.Singleton<SData_Vibration>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Vibration", resultStr);

        resultStr = MonoEX.Singleton<SData_Audio>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Audio", resultStr);

        resultStr = MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_DeadAudio", resultStr);

        resultStr = MonoEX.Singleton<SData_Army>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Army", resultStr);

        resultStr = MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Zhenfa", resultStr);

        resultStr = MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_FightKeyValueMath", resultStr);

        resultStr = MonoEX.Singleton<SData_Skill>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_Skill", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_SkillBox", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_SkillTrigger", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_SkillRange", resultStr);

        resultStr = MonoEX.Singleton<SData_MapData>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_MapData", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_SkillArrive", resultStr);

        resultStr = MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_AnimaTemplate", resultStr);

        // This is the final entry. This list ends at SData_LoadingTips and contains no
        // SData_FightKeyValue entry, unlike testc, testc4 and testc5.
        resultStr = MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str().ToString();
        resultStr = Encrypt(resultStr);
        dicMd5.Add("SData_LoadingTips", resultStr);

    }

    /// <summary>
    /// Same table list as testc3, but each value goes through EnCodeUTF8. The entries therefore
    /// hold Triple DES ECB Base64 text instead of DES CBC text.
    /// </summary>
    public void testc2()
    {
        Dictionary<string, string> dicMd5 = new Dictionary<string, string>();
        string resultStr = string.Empty;

        // Each step reads one table, encrypts its value with Triple DES and adds the result under
        // the type name.
        resultStr = MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_SenceDefine", resultStr);

        resultStr = MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_PlayerDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_UIModelDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_UIModelHorseDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_Id2String>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Id2String", resultStr);

        resultStr = MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_YonghuXieyi", resultStr);

        resultStr = MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("Sdata_IllegalWord", resultStr);

        resultStr = MonoEX.Singleton<SData_HeroData>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_HeroData", resultStr);

        resultStr = MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_MonsterData", resultStr);

        resultStr = MonoEX.Singleton<SData_EquipData>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_EquipData", resultStr);

        resultStr = MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_AvatarStyle", resultStr);

        resultStr = MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_GrowWithLv", resultStr);

        resultStr = MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_AudioFx", resultStr);

        resultStr = MonoEX.Singleton<SData_Texiao>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Texiao", resultStr);

        resultStr = MonoEX.Singleton<SData_Vibration>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Vibration", resultStr);

        resultStr = MonoEX.Singleton<SData_Audio>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Audio", resultStr);

        resultStr = MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_DeadAudio", resultStr);

        resultStr = MonoEX.Singleton<SData_Army>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Army", resultStr);

        resultStr = MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Zhenfa", resultStr);

        resultStr = MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_FightKeyValueMath", resultStr);

        resultStr = MonoEX.Singleton<SData_Skill>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_Skill", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_SkillBox", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_SkillTrigger", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_SkillRange", resultStr);

        resultStr = MonoEX.Singleton<SData_MapData>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_MapData", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_SkillArrive", resultStr);

        resultStr = MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_AnimaTemplate", resultStr);

        // This is the last entry; as in testc3, no SData_FightKeyValue entry is added.
        resultStr = MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str().ToString();
        resultStr = EnCodeUTF8(resultStr);
        dicMd5.Add("SData_LoadingTips", resultStr);
    }

    /// <summary>
    /// Stores the plain UTF-8 MD5 of each table's value as lowercase hex, keyed by type name. Each
    /// entry is 32 characters.
    /// </summary>
    public void testc()
    {
        Dictionary<string, string> dicMd5 = new Dictionary<string, string>();
        string resultStr = string.Empty;


        // Every entry follows this pattern of reading the value, hashing it with GetMd5WithStr and
        // adding the result.
        resultStr = MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_SenceDefine", resultStr);

        resultStr = MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_PlayerDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_UIModelDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_UIModelHorseDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_Id2String>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Id2String", resultStr);

        resultStr = MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_YonghuXieyi", resultStr);

        resultStr = MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("Sdata_IllegalWord", resultStr);

        resultStr = MonoEX.Singleton<SData_HeroData>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_HeroData", resultStr);

        resultStr = MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_MonsterData", resultStr);

        resultStr = MonoEX.Singleton<SData_EquipData>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_EquipData", resultStr);

        resultStr = MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_AvatarStyle", resultStr);

        resultStr = MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_GrowWithLv", resultStr);

        resultStr = MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_AudioFx", resultStr);

        resultStr = MonoEX.Singleton<SData_Texiao>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Texiao", resultStr);

        resultStr = MonoEX.Singleton<SData_Vibration>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Vibration", resultStr);

        resultStr = MonoEX.Singleton<SData_Audio>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Audio", resultStr);

        resultStr = MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_DeadAudio", resultStr);

        resultStr = MonoEX.Singleton<SData_Army>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Army", resultStr);

        resultStr = MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Zhenfa", resultStr);

        resultStr = MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_FightKeyValueMath", resultStr);

        resultStr = MonoEX.Singleton<SData_Skill>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_Skill", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_SkillBox", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_SkillTrigger", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_SkillRange", resultStr);

        resultStr = MonoEX.Singleton<SData_MapData>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_MapData", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_SkillArrive", resultStr);

        resultStr = MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_AnimaTemplate", resultStr);

        resultStr = MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_LoadingTips", resultStr);

        // Adds SData_FightKeyValue after SData_LoadingTips, giving 30 entries in this method.
        resultStr = MonoEX.Singleton<SData_FightKeyValue>.Single.getMd5Str().ToString();
        resultStr = GetMd5WithStr(resultStr);
        dicMd5.Add("SData_FightKeyValue", resultStr);

    }


    /// <summary>
    /// Same 30 tables as testc, hashed with GetMD5Hash2. The values are 32 lowercase hex characters
    /// produced through Encoding.Default instead of UTF-8.
    /// </summary>
    public void testc4()
    {
        Dictionary<string, string> dicMd5 = new Dictionary<string, string>();
        string resultStr = string.Empty;

        // For ASCII-only values these entries equal those built by testc, because both encodings
        // produce the same bytes for ASCII.
        resultStr = MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_SenceDefine", resultStr);

        resultStr = MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_PlayerDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_UIModelDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_UIModelHorseDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_Id2String>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Id2String", resultStr);

        resultStr = MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_YonghuXieyi", resultStr);

        resultStr = MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("Sdata_IllegalWord", resultStr);

        resultStr = MonoEX.Singleton<SData_HeroData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_HeroData", resultStr);

        resultStr = MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_MonsterData", resultStr);

        resultStr = MonoEX.Singleton<SData_EquipData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_EquipData", resultStr);

        resultStr = MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_AvatarStyle", resultStr);

        resultStr = MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_GrowWithLv", resultStr);

        resultStr = MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_AudioFx", resultStr);

        resultStr = MonoEX.Singleton<SData_Texiao>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Texiao", resultStr);

        resultStr = MonoEX.Singleton<SData_Vibration>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Vibration", resultStr);

        resultStr = MonoEX.Singleton<SData_Audio>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Audio", resultStr);

        resultStr = MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_DeadAudio", resultStr);

        resultStr = MonoEX.Singleton<SData_Army>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Army", resultStr);

        resultStr = MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Zhenfa", resultStr);

        resultStr = MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_FightKeyValueMath", resultStr);

        resultStr = MonoEX.Singleton<SData_Skill>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_Skill", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_SkillBox", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_SkillTrigger", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_SkillRange", resultStr);

        resultStr = MonoEX.Singleton<SData_MapData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_MapData", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_SkillArrive", resultStr);

        resultStr = MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_AnimaTemplate", resultStr);

        resultStr = MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_LoadingTips", resultStr);

        // This is the final entry, which adds SData_FightKeyValue as testc does.
        resultStr = MonoEX.Singleton<SData_FightKeyValue>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash2(resultStr);
        dicMd5.Add("SData_FightKeyValue", resultStr);

    }

    /// <summary>
    /// Same 30 tables, each hashed on its own with GetMD5Hash_fuhe. Every entry is the 56-character
    /// Base64 DES encryption of that table's lowercase MD5 hex.
    /// </summary>
    public void testc5()
    {
        Dictionary<string, string> dicMd5 = new Dictionary<string, string>();
        string resultStr = string.Empty;

        // Per-table counterpart of the value getMd5 builds from all tables joined together; none
        // of these entries equals that combined result.
        resultStr = MonoEX.Singleton<SData_SenceDefine>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_SenceDefine", resultStr);

        resultStr = MonoEX.Singleton<SData_PlayerDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_PlayerDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_UIModelDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_UIModelHorseDisplay>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_UIModelHorseDisplay", resultStr);

        resultStr = MonoEX.Singleton<SData_Id2String>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Id2String", resultStr);

        resultStr = MonoEX.Singleton<SData_YonghuXieyi>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_YonghuXieyi", resultStr);

        resultStr = MonoEX.Singleton<Sdata_IllegalWord>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("Sdata_IllegalWord", resultStr);

        resultStr = MonoEX.Singleton<SData_HeroData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_HeroData", resultStr);

        resultStr = MonoEX.Singleton<SData_MonsterData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_MonsterData", resultStr);

        resultStr = MonoEX.Singleton<SData_EquipData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_EquipData", resultStr);

        resultStr = MonoEX.Singleton<SData_AvatarStyle>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_AvatarStyle", resultStr);

        resultStr = MonoEX.Singleton<SData_GrowWithLv>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_GrowWithLv", resultStr);

        resultStr = MonoEX.Singleton<SData_AudioFx>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_AudioFx", resultStr);

        resultStr = MonoEX.Singleton<SData_Texiao>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Texiao", resultStr);

        resultStr = MonoEX.Singleton<SData_Vibration>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Vibration", resultStr);

        resultStr = MonoEX.Singleton<SData_Audio>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Audio", resultStr);

        resultStr = MonoEX.Singleton<SData_DeadAudio>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_DeadAudio", resultStr);

        resultStr = MonoEX.Singleton<SData_Army>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Army", resultStr);

        resultStr = MonoEX.Singleton<SData_Zhenfa>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Zhenfa", resultStr);

        resultStr = MonoEX.Singleton<SData_FightKeyValueMath>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_FightKeyValueMath", resultStr);

        resultStr = MonoEX.Singleton<SData_Skill>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_Skill", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillBox>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_SkillBox", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillTrigger>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_SkillTrigger", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillRange>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_SkillRange", resultStr);

        resultStr = MonoEX.Singleton<SData_MapData>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_MapData", resultStr);

        resultStr = MonoEX.Singleton<SData_SkillArrive>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_SkillArrive", resultStr);

        resultStr = MonoEX.Singleton<SData_AnimaTemplate>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_AnimaTemplate", resultStr);

        resultStr = MonoEX.Singleton<SData_LoadingTips>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_LoadingTips", resultStr);

        // This is the last entry, SData_FightKeyValue. As in the other testc variants,
        // SData_GuildWarFx and SData_GWStrongHoldData from getMd5 are not included.
        resultStr = MonoEX.Singleton<SData_FightKeyValue>.Single.getMd5Str().ToString();
        resultStr = GetMD5Hash_fuhe(resultStr);
        dicMd5.Add("SData_FightKeyValue", resultStr);


    }
}
