/// <summary>
/// What the fight and its display read of a hero, whether it comes from the hero table
/// (HeroDataInfo) or the monster table (MonsterDataInfo); SData_Hero.Get gives either.
/// </summary>
public interface IHeroInfo
{
    BaoType BaoType { get; }
    HeroType Type { get; }
    HeroZhenyingEnum HeroZhenying { get; }
    Sex Sex { get; }
    short MingziID { get; }
    short QuanStyle { get; }
    short OverheadStyle { get; }
    short StartNengliang { get; }
    short OverheadPanelOffset { get; }
    int ArmyID { get; }
    int[] Skills { get; }
    int YinchangAudioFx { get; }
    int HeroDeadAudioFx { get; }
    int RunTuoweiTX { get; }
    string ZiyuanBaoming { get; }
    string ZiyuanBaomingZuoqi { get; }
}
