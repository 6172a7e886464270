using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Windows and recolouring through the game's own code. The windows Boot makes come from
/// their prefabs in the stand-in bundles (StreamingAssets/pack_res/rom_share), loaded by WndManage
/// on the frame loop under the scene's UIRoot.
/// </summary>
[Collection("Engine")]
public class UiTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.RunFrame(0.05f);
    }

    [Fact]
    public void MsgBox_ShowsTheMessageWithTwoButtons_AndCallsBackWithTheButtonPressed()
    {
        Game.Boot();
        wnd_MsgBox box = wnd_MsgBox.Single;
        int pressed = 0;
        box.SetTitle("Title");
        box.ShowMsgBox("Leave the game?", "Stay", "Leave", r => pressed = r);
        Wait.Until(() => box.Instance != null && box.Instance.IsVisible, "the message box", 0.05f);
        Frames(1);

        Wnd wnd = box.Instance;
        Assert.Same(wnd, WndManage.Single._GetWnd("ui_msgbox"));
        Assert.Same(GameObject.Find("UIRoot").transform, wnd.GetGameObject().transform.parent);
        Assert.Equal("Leave the game?", wnd.FindWidget("msg").GetComponent<UILabel>().text);
        Assert.Equal("Title", wnd.FindWidget("title_bg/txt").GetComponent<UILabel>().text);
        Assert.Equal("Stay", wnd.FindWidget("btLabel1").GetComponent<UILabel>().text);
        Assert.Equal("Leave", wnd.FindWidget("btLabel2").GetComponent<UILabel>().text);
        Assert.True(wnd.FindWidget("btn1").activeSelf);

        UICamera.Notify(wnd.FindWidget("btn2"), "OnClick", null);
        Assert.Equal(2, pressed);
        Assert.False(box.IsVisible);
        Frames(20);
        Assert.False(WndManage.Single.IsShow("ui_msgbox"));
        Assert.False(wnd.GetGameObject().activeSelf);

        // Shown again, with one button only: the first is hidden and its press reports 1 from back.
        box.ShowMsgBox("Saved", "", "OK", r => pressed = r);
        Wait.Until(() => box.IsVisible && wnd.IsVisible, "the message box again", 0.05f);
        Frames(1);
        Assert.False(wnd.FindWidget("btn1").activeSelf);
        Assert.Equal(new Vector3(0, -90, 0), wnd.FindWidget("btn2").transform.localPosition);
        UICamera.Notify(wnd.FindWidget("back_btn"), "OnClick", null);
        Assert.Equal(1, pressed);
    }

    [Fact]
    public void Poptip_PopsAMessageThatRisesAndFades()
    {
        Game.Boot();
        wnd_poptip tip = wnd_poptip.Single;
        Wait.Until(() => tip.Instance != null && tip.Instance.IsVisible, "the pop-tip window", 0.05f);

        tip.PopMsg("Not enough gold", Color.red);
        GameObject template = tip.Instance.FindWidget("item");
        Transform parent = template.transform.parent;
        GameObject popped = null;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child != template && child.activeSelf && child.GetComponentInChildren<UILabel>() != null) popped = child;
        }
        Assert.NotNull(popped);
        UILabel label = popped.GetComponentInChildren<UILabel>();
        Assert.Equal("Not enough gold", label.text);
        Assert.Equal(Color.red, label.color);
        // The same text again only restarts the tip's clock.
        Assert.True(tip.IsSameItem("Not enough gold"));

        // After 1.5 s (of frame time) it rises toward "hidepos" while it fades out.
        float startY = popped.transform.localPosition.y;
        Frames(20);
        Assert.Equal(startY, popped.transform.localPosition.y);
        Frames(30);
        Assert.True(popped.transform.localPosition.y > startY);
        Assert.True(popped.GetComponent<UIWidget>().alpha < 1f);
    }

    [Fact]
    public void BattleCamera_FollowsTheTrackedActorUntilObjectModeIsInterrupted()
    {
        Game.Boot();
        YQ2CameraCtrl cam = YQ2CameraCtrl.Single;
        GameObject go = cam.gameObject;
        float trackX, trackZ, yRot = cam.m_YRotScale;
        cam.GetCurrPos(out trackX, out trackZ);
        int interrupted = 0;
        Action onInterrupt = () => interrupted++;
        cam.OnInterruptObjMode += onInterrupt;
        try
        {
            cam.SwapTrackObject(new Vector3(10, 0, 20), 90f, false);
            Assert.True(cam.IsObjMode);
            Assert.Equal(90f, cam.YRot, 3);
            // It looks along its own Y turn, from behind the actor.
            Assert.Equal(90f, go.transform.rotation.eulerAngles.y, 3);
            Assert.True(go.transform.position.x < 10f);
            Vector3 before = go.transform.position;

            // The actor moves: the camera moves with it.
            cam.OnTrackPosChanged(new Vector3(13, 0, 24));
            Vector3 moved = go.transform.position - before;
            Assert.Equal(3f, moved.x, 3);
            Assert.Equal(4f, moved.z, 3);

            // Interrupted once: the actor's moves no longer carry it.
            cam.InterruptObjMode();
            cam.InterruptObjMode();
            Assert.Equal(1, interrupted);
            Assert.False(cam.IsObjMode);
            Vector3 after = go.transform.position;
            cam.OnTrackPosChanged(new Vector3(50, 0, 50));
            Assert.Equal(after, go.transform.position);
        }
        finally
        {
            cam.OnInterruptObjMode -= onInterrupt;
            cam.InterruptObjMode();
            cam.m_YRotScale = yRot;
            cam.JumpToWorldPos(trackX, trackZ);
        }
    }

    [Fact]
    public void ModifyTex_RecoloursTheRegionsPixels_FadingItsEdge()
    {
        // A 12x12 picture: black all round, a pure blue 4x4 square in the middle (region id 5).
        Texture2D tex = new Texture2D(12, 12);
        for (int y = 0; y < 12; y++)
            for (int x = 0; x < 12; x++)
                tex.SetPixel(x, y, x >= 4 && x < 8 && y >= 4 && y < 8 ? Color.blue : Color.black);
        Texture2D target = new Texture2D(12, 12);

        ModifyTex.Single.InitAll(tex, target, 5, 3, 0, 1);
        ModifyTex.Single.StartCalcAll();

        // Inside the region the picture turns transparent; outside it stays opaque far away and
        // fades in towards the region's edge.
        Assert.Equal(0f, target.GetPixel(5, 5).a);
        Assert.Equal(Color.blue.b, target.GetPixel(5, 5).b);
        Assert.Equal(1f, target.GetPixel(0, 0).a);
        float nearEdge = target.GetPixel(3, 5).a;
        Assert.InRange(nearEdge, 0.01f, 0.99f);
        Assert.True(target.GetPixel(2, 5).a > nearEdge);
    }

    [Fact]
    public void ModifyTex_OutlinesAPartThatReachesTheTexturesCorner()
    {
        // A 16x16 picture, black but for a pure blue 8x8 square in its top right corner (region id
        // 5), shown by a UITexture whose uvRect is that corner.
        Texture2D tex = new Texture2D(16, 16);
        for (int y = 0; y < 16; y++)
            for (int x = 0; x < 16; x++)
                tex.SetPixel(x, y, x >= 8 && y >= 8 ? Color.blue : Color.black);
        Texture2D target = new Texture2D(16, 16);
        GameObject go = new GameObject("corner");
        UITexture uiTex = go.AddComponent<UITexture>();
        uiTex.mainTexture = target;
        uiTex.uvRect = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
        try
        {
            ModifyTex.Single.InitPart(tex, uiTex, 5, 3);
            ModifyTex.Single.StartCalcPart();

            // The region's edge is painted green; the pixels inside it keep their blue.
            Color edge = target.GetPixel(8, 12), inside = target.GetPixel(12, 12);
            Assert.Equal((0f, 1f, 0f), (edge.r, edge.g, edge.b));
            Assert.Equal((0f, 0f, 1f), (inside.r, inside.g, inside.b));
        }
        finally
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
    }

    [Fact]
    public void MaskGuide_LiftsALessonButtonAboveTheMask_AndItsTapPutsItBack()
    {
        Game.Boot();
        Transform root = GameObject.Find("UIRoot").transform;
        GameObject wndGo = new GameObject("lesson_wnd"), maskGo = new GameObject("lesson_mask");
        wndGo.transform.parent = root;
        maskGo.transform.parent = root;
        new GameObject("maskbg").transform.parent = maskGo.transform;
        MaskGuide guide = maskGo.AddComponent<MaskGuide>();
        GameObject btn = new GameObject("btn_fight");
        btn.transform.parent = wndGo.transform;
        btn.AddComponent<UIWidget>();
        UIPanel panel = btn.AddComponent<UIPanel>();
        panel.depth = 5;
        int taps = 0;
        UIEventListener.Get(btn).onClick += go => taps++;
        try
        {
            guide.SetLessonBtnToUICamra(btn, Vector3.zero);
            Frames(1);
            Assert.Equal(7020, panel.depth);

            // The tap reaches the game's own handler; the button stays in its window at its depth.
            UICamera.Notify(btn, "OnClick", null);
            Assert.Equal(1, taps);
            Assert.True(btn != null, "the tapped button is kept");
            Assert.Same(wndGo.transform, btn.transform.parent);
            Assert.Equal(5, panel.depth);
            Assert.Null(UICamera.SpecialObj);
        }
        finally
        {
            UICamera.SpecialObj = null;
            UICamera.FunName = string.Empty;
            UnityEngine.Object.DestroyImmediate(maskGo);
            UnityEngine.Object.DestroyImmediate(wndGo);
        }
    }
}
