using System.Collections.Generic;
using MelneLor;

/// <summary>
/// Flying effects of the projectiles in flight. Each is put on the display timeline when its
/// projectile is launched and taken off when it lands, or all at once when the wave or fight ends.
/// </summary>
public class AudioFXCache
{
    List<FlyingFx> m_Fx = PrivaLix.Create<List<FlyingFx>>(new List<FlyingFx>());
    AI_Battlefield m_Battlefield;

    public FlyingFx AddFX(int fxId, float time, float x, float z, bool follow, float dirX, float dirZ)
    {
        m_Battlefield = AI_Single.Battlefield;
        DrawEffect actor = DrawActorFactory.CreateEffect(m_Battlefield, fxId, 0f, follow, x, 0f, z, dirX, dirZ, time);
        FlyingFx fx = PrivaLix.Create<FlyingFx>(new FlyingFx(actor));
        m_Fx.Add(fx);
        return fx;
    }

    /// <summary>
    /// The projectile landed: its effect ends now.
    /// </summary>
    public void DropFX(FlyingFx fx)
    {
        if (!m_Fx.Remove(fx))
            return;
        m_Battlefield.WorldActor.AddDestroyInstance(m_Battlefield.TotalLostTime, fx.Actor.ActorID);
    }

    public void DropAllFX(AI_Battlefield battlefield)
    {
        for (int i = 0; i < m_Fx.Count; i++)
        {
            battlefield.WorldActor.AddDestroyInstance(battlefield.TotalLostTime, m_Fx[i].Actor.ActorID);
        }
        m_Fx.Clear();
    }
}
