using System;
using System.Collections.Generic;

namespace MelneLor
{
    /// <summary>
    /// A unit's buffs, held and handled by BuffManager.
    /// </summary>
    public class EffectBuffManager : BuffManager
    {
        public EffectBuffManager(AI_FightUnit owner) : base(owner)
        {
        }
    }
}
