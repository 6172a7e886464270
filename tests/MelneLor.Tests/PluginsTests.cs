using System.IO;
using UnityEngine;
using Xunit;

// Job 5 (text and localisation) on the NGUI stand-in: the game's UILocalize and LanguageSelection.
[Collection("Engine")]
public class PluginsTests
{
    [Fact]
    public void LanguageSelectionRelocalizesLabels()
    {
        string dir = Path.Combine(Path.GetTempPath(), "melnelor-loc-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "Localization.txt"), "KEY,English,Chinese\nStart,Start game,开始游戏\n");
        EngineLoop.SetDataPaths(Application.dataPath, Application.persistentDataPath, Application.streamingAssetsPath, Application.temporaryCachePath, dir);
        try
        {
            GameObject list = new GameObject("Languages");
            UIPopupList popup = list.AddComponent<UIPopupList>();
            list.AddComponent<LanguageSelection>();
            UILabel label = new GameObject("Label").AddComponent<UILabel>();
            label.text = "Start";
            label.gameObject.AddComponent<UILocalize>();
            EngineLoop.RunFrame(0.1f);

            Assert.Equal(new[] { "English", "Chinese" }, popup.items);
            Assert.Equal("Start game", label.text);

            popup.value = "Chinese";
            Assert.Equal("开始游戏", label.text);
            popup.value = "English";
            Assert.Equal("Start game", label.text);
        }
        finally
        {
            EngineLoop.SetDataPaths(Application.dataPath, Application.persistentDataPath, Application.streamingAssetsPath, Application.temporaryCachePath, null);
            Directory.Delete(dir, true);
        }
    }
}
