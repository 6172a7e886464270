/*
 * Four xUnit facts boot the game and ask for an avatar, a model, a sound effect or the music,
 * through the main Lua state or the C# singletons. Each result arrives through a callback, a Lua
 * global or a playing AudioSource rather than as a return value, so every test polls with
 * Wait.Until before it asserts. The checks compare names, parents, layer and components against
 * the pop-tip window's panel or SceneRoot. Each test undoes what it made in a finally block, so
 * the next test in the shared Engine collection starts without it.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using MelneLor;
using UnityEngine;
using Xunit;

/// <summary>
/// Avatars and sound as a script asks for them after the start: a hero's avatar from its display row
/// (HeroShowData, MoxingData) under a window's panel, a sound effect from its AudioFx row and the music, each read
/// from the packets that ship (hero_model_*, gongjian, snd_hit, uisound).
/// </summary>
[Collection("Engine")]
public class AvatarSoundTests
{
    /// <summary>
    /// Read anew from LuaClient on each use instead of being held in a field.
    /// </summary>
    static LuaState Lua { get { return LuaClient.GetMainState(); } }

    /// <summary>
    /// Blocks until wnd_poptip has an instance, then returns its root object, which the avatar and
    /// model tests use as the expected parent.
    /// </summary>
    static GameObject Panel()
    {
        Wait.Until(() => wnd_poptip.Single.Instance != null, "the pop-tip window");
        return wnd_poptip.Single.Instance.GetGameObject();
    }

    [Fact]
    public void AHerosAvatarIsBuiltFromItsDisplayRowUnderThePanel()
    {
        Game.Boot();
        GameObject panel = Panel();
        // The callback stores the built object in the Lua global avatar, and the test polls that
        // global, since CreateUIHero hands the object over only through the callback.
        Lua.DoString(@"avatar = nil
            UI_CreateModel.Single:CreateUIHero(1, wnd_poptip.Single.Instance:GetGameObject(), 'ui_poptip', nil,
                function(self, obj) avatar = obj end)");
        try
        {
            Wait.Until(() => Lua.DoString("return avatar")[0] != null, "the avatar");
            GameObject avatar = (GameObject)Lua.DoString("return avatar")[0];
            Assert.Equal("hero_model_1", avatar.name);
            Assert.Same(panel.transform, avatar.transform.parent);
            Assert.True(avatar.activeInHierarchy);
            Assert.Equal(LayerMask.NameToLayer("UI"), avatar.layer);
            Assert.NotNull(avatar.GetComponentInChildren<SkinnedMeshRenderer>());
            // The particle queue's panel is checked only after one 0.02 s frame has run, not right
            // after the avatar appears.
            EngineLoop.RunFrame(0.02f);
            Assert.Same(panel.GetComponent<UIPanel>(), avatar.GetComponent<UISysParticleQue>().panel);
        }
        finally
        {
            // Uses the same window key 'ui_poptip' given to CreateUIHero, so the avatar is removed
            // even when an assert above failed.
            UI_CreateModel.Single.DestroyAllbyWnd("ui_poptip");
        }
    }

    [Fact]
    public void AModelIsBuiltFromItsMoxingRowUnderThePanel()
    {
        Game.Boot();
        GameObject panel = Panel();
        object[] made = Lua.DoString(@"model = nil
            return ClsModelManager.CreateModel({1, wnd_poptip.Single.Instance:GetGameObject(), 'hero', 2}, nil,
                function(self, tab, index) model = index end)");
        // The returned index is the handle for the later checks: it is compared with the
        // callback's value, used to fetch the object, and used to destroy it. Convert.ToInt32
        // accepts whatever numeric type the Lua value comes back as.
        int index = Convert.ToInt32(made[0]);
        try
        {
            Wait.Until(() => Lua.DoString("return model")[0] != null, "the model");
            Assert.Equal(index, Convert.ToInt32(Lua.DoString("return model")[0]));
            GameObject model = ClsModelManager.GetObjByID(index);
            Assert.Equal("hero_model_1", model.name);
            Assert.Same(panel.transform, model.transform.parent);
        }
        finally
        {
            ClsModelManager.DestroyByID(index);
        }
    }

    [Fact]
    public void ASoundEffectStartsFromItsTableRow()
    {
        Game.Boot();
        // The packets the fight collects for the effect: its 3D sound's and the arrows'.
        HashSet<string> packs = new HashSet<string>();
        DataLoader.AudioDependFileCollecter(MonoEX.Singleton<SData_AudioFx>.Single.Get(4002), packs);
        PacketLoader loader = PacketLoader.BuildLoader(new List<string>(packs));
        // The effect is started only after every collected packet has loaded, and the test stops
        // here if any packet failed.
        Wait.Until(() => loader.Ready, "the effect's packets");
        Assert.False(loader.HasError);

        GameObject scene = GameObject.Find("SceneRoot");
        YQ2AudioFx fx = YQ2AudioFx.Go(scene, 4002);
        try
        {
            AudioSource hit = null;
            // The assignment inside the predicate keeps the first playing AudioSource under
            // SceneRoot. Array.Find gives null while none plays, which keeps the wait going.
            Wait.Until(() => (hit = Array.Find(scene.GetComponentsInChildren<AudioSource>(), s => s.isPlaying)) != null, "the sound to start");
            Assert.Equal("snd_hit", hit.clip.name);
            // A spatialBlend of 1 is a fully 3D source.
            Assert.Equal(1f, hit.spatialBlend);
            // Passing true also finds inactive children, so the arrows' trail counts even when it
            // is hidden.
            Assert.NotNull(scene.GetComponentInChildren<TrailRenderer>(true));
        }
        finally
        {
            // DestroyImmediate removes a child at once, so childCount drops on each pass and index
            // 0 is the next child, until SceneRoot is empty.
            UnityEngine.Object.DestroyImmediate(fx);
            while (scene.transform.childCount > 0) UnityEngine.Object.DestroyImmediate(scene.transform.GetChild(0).gameObject);
        }
    }

    [Fact]
    public void TheMusicPlaysFromItsPacket()
    {
        Game.Boot();
        Lua.DoString("BackgroundMusicManage.LuaSingle:Play('uisound', 'snd_music', 0.3)");
        AudioSource music = null;
        try
        {
            // music is assigned inside the predicate, so the finally block waits on the same
            // source the asserts checked.
            Wait.Until(() => GameObject.Find("BackgroundMusic") != null && (music = GameObject.Find("BackgroundMusic").GetComponent<AudioSource>()).isPlaying, "the music");
            Assert.Equal("snd_music", music.clip.name);
            Assert.True(music.loop);
        }
        finally
        {
            // The test waits for playback to actually stop, so later tests in the collection do
            // not find the music still running.
            BackgroundMusicManage.Single.Stop(0f);
            Wait.Until(() => !music.isPlaying, "the music to stop");
        }
    }
}
