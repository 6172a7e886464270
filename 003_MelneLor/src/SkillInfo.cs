/// <summary>
/// Sets the sprite's atlas and sprite name from the skill's icon string; icons starting with '1' or
/// '2' load the first atlas prefab, and all others load the second.
/// </summary>
public class SkillInfo    {
    public static void SetSkillIcon(UISprite sprite, Skill skillInfo)
    {
        string icon = skillInfo.Icon;
        Packet packet = Packet.GetPacket("skillicon");
        UnityEngine.GameObject prefab = packet.Load(icon[0] == '1' || icon[0] == '2' ? "skilliconAltas01.prefab" : "skilliconAltas02.prefab") as UnityEngine.GameObject;
        sprite.atlas = prefab.GetComponent<UIAtlas>();
        sprite.spriteName = icon;
    }
}
