using System.Collections.Generic;

namespace MelneLor
{
    /// <summary>
    /// The army builder: each method hands on to ArmyFunc, which builds the squares.
    /// </summary>
    public static class T7279
    {
        public static ArmySquare M8C2B(AI_Battlefield battlefield, ArmySquareInfo info, FightFormation formation, float hpMod, float speedMod, float lvMod)
        {
            return battlefield.AddHero(info, formation, hpMod, speedMod, lvMod);
        }

        public static ArmySquare MC6(AI_Battlefield battlefield, IndependentFightFormation formation, ArmyFlag flag, int armyId, int count, bool userCtrl, float hpMod, float speedMod)
        {
            return battlefield.AddArmyCrossLine(formation, flag, armyId, count, userCtrl, hpMod, speedMod);
        }

        public static void M4524(AI_Battlefield battlefield, float time, List<ArmySquare> squares)
        {
            battlefield.PreinitDPActors(time, squares);
        }

        public static void M7561(AI_Battlefield battlefield, ArmySquare square, float time)
        {
            battlefield.TrigPreSquare(square, time);
        }

        public static void M1790(AI_Battlefield battlefield, ArmySquare square, float time)
        {
            battlefield.SquareRealJoin(square, time);
        }
    }
}
