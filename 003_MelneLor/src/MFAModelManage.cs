/*
 * Keeps the decoded MFAModel objects of each packet, keyed by packet name and then by model key.
 * InitModels fills one packet's map, GetModel reads from it, and RemoveModelPack disposes a
 * packet's models and drops its map. RemoveNonexistent and Clean both work by calling
 * RemoveModelPack.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The baked-animation models (MFAModel) by packet, then by model name: InitModels reads every
/// "&lt;name&gt;.bytes" model the packet's index.bytes lists (as GIResourceManage does for the
/// crowd models). A packet is read once and kept until removed.
/// </summary>
public class MFAModelManage : MonoEX.SingletonAuto<MFAModelManage>
{
    private Dictionary<string, Dictionary<string, MFAModel>> m_Models = new Dictionary<string, Dictionary<string, MFAModel>>();

    public void InitModels(string packName, bool needNormals)
    {
        // A packet that is already loaded is left untouched, so the needNormals of a later call
        // has no effect on it.
        if (m_Models.ContainsKey(packName))
        {
            return;
        }
        var pack = Packet.GetPacket(packName);
        // When the packet is missing, nothing is registered, so a later call tries to load it
        // again.
        if (pack == null)
        {
            CLog.LogError(string.Format("MFAModelManage 无法装载包 {0}", packName));
            return;
        }
        var models = new Dictionary<string, MFAModel>();
        var index = new QK_JsonValue_Array();
        index.Parse(System.Text.Encoding.UTF8.GetString(pack.LoadBytes("index.bytes")));
        foreach (KeyValuePair<string, QK_JsonValue> item in index)
        {
            var model = new MFAModel();
            using (MemoryStream stream = new MemoryStream(pack.LoadBytes(item.Key + ".bytes")))
            {
                model.Deserialize(stream, needNormals);
            }
            // A key listed twice in index.bytes makes Add throw before the packet is registered,
            // so none of that packet's models are kept.
            models.Add(item.Key, model);
        }
        m_Models.Add(packName, models);
    }

    public MFAModel GetModel(string packName, string modelName)
    {
        Dictionary<string, MFAModel> models;
        MFAModel model;
        if (m_Models.TryGetValue(packName, out models) && models.TryGetValue(modelName, out model))
        {
            return model;
        }
        // Returns null when either the packet or the model within it is absent.
        return null;
    }

    public void RemoveModelPack(string packName)
    {
        Dictionary<string, MFAModel> models;
        if (m_Models.TryGetValue(packName, out models))
        {
            foreach (var model in models.Values) model.Dispose();
            m_Models.Remove(packName);
        }
    }

    public void RemoveNonexistent(HashSet<string> packs)
    {
        // Iterates over a copy of the keys because RemoveModelPack removes entries from m_Models
        // during the loop.
        foreach (var packName in new List<string>(m_Models.Keys))
        {
            if (!packs.Contains(packName)) RemoveModelPack(packName);
        }
    }

    public void Clean()
    {
        foreach (var packName in new List<string>(m_Models.Keys)) RemoveModelPack(packName);
    }
}
