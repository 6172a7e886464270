using MelneLor;

/// <summary>
/// The display record of a fight: every actor the simulation creates goes in here in order of its
/// BirthTime, and the drawing side takes them off the front as its clock reaches them
/// (DP_BattlefieldDraw).
/// </summary>
public class DPTimeLine
{
    public LinkList<DrawActorBase> Actors = PrivaLix.Create<LinkList<DrawActorBase>>(new LinkList<DrawActorBase>());

    float m_FightEndTime = -1f;

    /// <summary>
    /// Actors born at the same time keep the order they were added in.
    /// </summary>
    public void AddActor(DrawActorBase actor)
    {
        LinkList<DrawActorBase>.Node node = Actors.Back;
        while (node != null && node.v.BirthTime > actor.BirthTime)
        {
            node = node.before;
        }
        Actors.Insert(node == null ? Actors.Front : node.next, actor);
    }

    /// <summary>
    /// Marks the time the fight's record ends.
    /// </summary>
    public void DPRecord_FightEnd(float time)
    {
        m_FightEndTime = time;
    }

    public void Reset()
    {
        Actors.Clear();
        m_FightEndTime = -1f;
    }
}
