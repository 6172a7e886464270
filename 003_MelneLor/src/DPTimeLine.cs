using MelneLor;

/// <summary>
/// The display record of a fight: every actor the simulation creates goes in here in order of its
/// birth time (FDE76), and the drawing side takes them off the front as its clock reaches them
/// (DP_BattlefieldDraw).
/// </summary>
public class DPTimeLine
{
    public LinkList<DrawActorBase> F3BA5 = PrivaLix.Create<LinkList<DrawActorBase>>(new LinkList<DrawActorBase>());

    float m_FightEndTime = -1f;

    /// <summary>
    /// Actors born at the same time keep the order they were added in.
    /// </summary>
    public void M46A7(DrawActorBase actor)
    {
        LinkList<DrawActorBase>.Node node = F3BA5.Back;
        while (node != null && node.v.FDE76 > actor.FDE76)
        {
            node = node.before;
        }
        F3BA5.Insert(node == null ? F3BA5.Front : node.next, actor);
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
        F3BA5.Clear();
        m_FightEndTime = -1f;
    }
}
