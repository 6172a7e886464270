/*
 * Writes a three-column Localization.txt into the work folder's Resources, then builds a popup
 * list carrying LanguageSelection and a label carrying UILocalize. After one frame, the popup
 * lists the file's language columns and the label shows the English text for its key. Setting
 * popup.value retranslates the label on the spot, with no further frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Text and localisation on the NGUI stand-in: the game's UILocalize and LanguageSelection.
[Collection("Engine")]
public class PluginsTests
{
    [Fact]
    public void LanguageSelectionRelocalizesLabels()
    {
        Game.Boot();
        string dir = Path.Combine(Game.Work, "Resources");
        Directory.CreateDirectory(dir);
        // The header row names the languages after the key column, and "Start" is the key that the
        // label's text is set to below.
        File.WriteAllText(Path.Combine(dir, "Localization.txt"), "KEY,English,Chinese\nStart,Start game,开始游戏\n");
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
            // This runs in finally, so the file is removed even when an assertion fails.
            File.Delete(Path.Combine(dir, "Localization.txt"));
        }
    }
}
