/*
 * Extension methods on AI_Battlefield that build army squares and bring them onto the field.
 * AddHero puts a commander on formation slot 0, while AddArmyCrossLine builds a square with no
 * commander. Both set the square's Args and modifiers, then call InitFormationUnit, which places
 * soldiers on the grid cells of the formation slots. SquareRealJoin later claims grid objects for
 * every unit and drops those that failed through RemoveDeadActors. It then records the square's
 * front unit with SetBehindHero and adds the square to m_ArmySquareList. A unit counts as gone
 * when its OwnerGrid is null, and the join steps rely on that mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelneLor
{
    public static class ArmyFunc
    {

        /// <summary>
        /// Places soldiers from formation slots 1..n-1; slot 0 belongs to the commander. When createUnits
        /// is true new AI_Soldiers are created and added, otherwise the existing Units are reused in
        /// order and only re-positioned. count caps how many slots are consumed.
        /// </summary>
        public static void InitFormationUnit(this AI_Battlefield battlefield, ArmySquare square, FightFormation formation, int count, bool createUnits)
        {
            ArmyFlag A_6 = square.flag;
            // When reusing, a snapshot of Units is taken, so slot j maps to _unitarray[j - 1]:
            // slot 1 takes the first unit, slot 2 the second.
            AI_Soldier[] _unitarray = null;
            if (!createUnits)
            {
                _unitarray = new AI_Soldier[square.Units.Count];
                square.Units.CopyTo(_unitarray);
            }

            UnitsInfo[] _positions = formation.units;

            for (int i = _positions.Length, j = 1; j < i; j++)
            {
                // Every slot counts against count, even one whose grid cell is off the map, so a
                // square may end up with fewer units than count.
                if (count <= 0)
                {
                    break;
                }
                UnitsInfo _posinfo = _positions[j];
                // With reuse, slots past the snapshot end the loop: with 3 units, slots 1 to 3 are
                // filled, and at slot 4 j > 3 breaks.
                if (!createUnits && j > _unitarray.Length)
                {
                    break;
                }

                float _ox, _oz;
                DataMath.GetPosOffset(A_6, _posinfo.dir, out _ox, out _oz);
                AI_Soldier _unit;
                if (createUnits)
                    _unit = new AI_Soldier(square, _ox, _oz, _posinfo.indent);
                else
                {
                    _unit = _unitarray[j - 1];
                    _unit.IndentPos = _posinfo.indent;
                    _unit.IsFirstMove = true;
                    _unit.DirX = _ox;
                    _unit.DirZ = _oz;
                }
                // The column comes from the slot's x, z, the square's flag and the indent, while
                // the row is z as is; a null result means the cell is off the map.
                var _r = battlefield.GridMap.GetItemReal(DataMath.GetXGridIndex(_posinfo.x, _posinfo.z, A_6, _posinfo.indent), _posinfo.z);
                if (_r != null)
                {
                    // Only a unit whose cell exists gets a grid, joins Units (when created), may
                    // become the flag hero and may join attackSelectUnit; a created unit off the
                    // map is dropped.
                    _unit.SetOwnerGrid(_r, 0, 0);
                    if (createUnits) square.Units.Add(_unit);
                    // The slot whose index equals formation.QiZhiSBIndex supplies the square's
                    // mFlagHeroActor.
                    if (j == formation.QiZhiSBIndex)
                    {
                        square.mFlagHeroActor = _unit;
                    }
                    if (_posinfo.isk)
                    {
                        square.attackSelectUnit.Add(_unit);
                    }
                }
                count--;
            }
            // Slot 0 belongs to the commander, so its isk flag decides whether Commander is added
            // to attackSelectUnit, after all soldiers.
            if (_positions[0].isk)
            {
                square.attackSelectUnit.Add(square.Commander);
            }


        }


        /// <summary>
        /// Same placement as the FightFormation overload, but slots start at 0 with no commander
        /// slot, so unit j maps to slot j. No flag hero or attackSelectUnit bookkeeping is done,
        /// and reused units keep their DirX and DirZ.
        /// </summary>
        public static void InitFormationUnit(this AI_Battlefield battlefield, ArmySquare square, IndependentFightFormation formation, int count, bool createUnits)
        {
            ArmyFlag A_6 = square.flag;
            AI_Soldier[] _unitarray = null;
            if (!createUnits)
            {
                _unitarray = PrivaLix.CreateArray<AI_Soldier>(square.Units.Count);
                square.Units.CopyTo(_unitarray);
            }

            var _positions = formation.units;

            for (int i = _positions.Length, j = 0; j < i; j++)
            {
                if (count <= 0)
                {
                    break;
                }
                var _posinfo = _positions[j];
                // Unlike the other overload, indexing is zero-based here, so the check is j >=
                // length: 3 units fill slots 0 to 2.
                if (!createUnits && j >= _unitarray.Length)
                {
                    break;
                }

                float _ox, _oz;
                DataMath.GetPosOffset(A_6, _posinfo.dir, out _ox, out _oz);
                AI_Soldier _unit;
                if (createUnits)
                    _unit = new AI_Soldier(square, _ox, _oz, _posinfo.indent);
                else
                {
                    _unit = _unitarray[j];
                    _unit.IndentPos = _posinfo.indent;
                    _unit.IsFirstMove = true;
                }
                var _r = battlefield.GridMap.GetItemReal(DataMath.GetXGridIndex(_posinfo.x, _posinfo.z, A_6, _posinfo.indent), _posinfo.z);
                if (_r != null)
                {
                    _unit.SetOwnerGrid(_r, 0, 0);
                    if (createUnits) square.Units.Add(_unit);
                }
                count--;
            }


        }


        /// <summary>
        /// Builds a square whose commander stands on formation slot 0, then fills soldiers from the
        /// remaining slots. hpMod and speedMod are the hp and speed modifiers, lvMod the level modifier.
        /// </summary>
        public static ArmySquare AddHero(this AI_Battlefield battlefield, ArmySquareInfo info, FightFormation formation, float hpMod, float speedMod, float lvMod = 1)
        {
            // Slot 0 of the formation is the commander's: its indent is used to build the hero,
            // and its cell and direction are used to place it below.
            var _formationinfo = formation.units[0];
            AI_Hero _inst = new AI_Hero(info.fid, info.staticHeroID, _formationinfo.indent);
            _inst.Lvmod = lvMod;

            // Attackers get posXOffset +1 and every other flag gets -1, with no z offset.
            if (info.flag == ArmyFlag.Attacker)
            {
                _inst.posXOffset = 1f;
                _inst.posZOffset = 0;
            }

            else
            {
                _inst.posXOffset = -1f;
                _inst.posZOffset = 0;

            }




            // Args comes from the army data table using the hero's ArmyID, and InitArgs runs only
            // after Args and both modifiers are assigned.
            ArmySquare _square = PrivaLix.Create<ArmySquare>(new ArmySquare(battlefield));
            _square.InfoInSF = info;
            _square.flag = info.flag;
            _square.Commander = _inst;
            _square.Args = MonoEX.Singleton<SData_Army>.Single.Get(_inst.Data.ArmyID);
            _square.mrhpMod = hpMod;
            _square.mvelerMod = speedMod;
            _square.InitArgs();

            // Unlike soldiers, which are skipped when off the map, a commander whose cell is
            // missing throws, and the message reports the computed column and row.
            var _r = battlefield.GridMap.GetItemReal(DataMath.GetXGridIndex(_formationinfo.x, _formationinfo.z, info.flag, _formationinfo.indent), _formationinfo.z);
            if (_r == null)
            {
                throw (new Exception(string.Format("格子超出战斗区域 {0},{1}", (int)DataMath.GetXGridIndex(_formationinfo.x, _formationinfo.z, info.flag, _formationinfo.indent), (int)_formationinfo.z)));
            }

            float _ox, _oz;
            DataMath.GetPosOffset(info.flag, _formationinfo.dir, out _ox, out _oz);
            // Attributes are set from info.hp and the slot direction before the commander takes
            // its grid cell.
            _inst.InitAttrs(_square, info.hp, _ox, _oz);

            _square.Commander.SetOwnerGrid(_r, 0, 0);
            // info.soldiersCount caps how many soldier slots are consumed; a value of 0 yields a
            // square with only the commander.
            int _count = info.soldiersCount;
            InitFormationUnit(battlefield, _square, formation, _count, true);
            _square.InitInteractInfor();
            return _square;
        }

        /// <summary>
        /// The charge: the square sets off toward the enemy.
        /// </summary>
        public static void ChargeUnit(this AI_Battlefield battlefield, ArmySquare square, float time)
        {
            square.MB511(time);
        }

        /// <summary>
        /// Besides the square's own trigger, the commander's cooldown starts at the same time when
        /// there is one.
        /// </summary>
        public static void TrigPreSquare(this AI_Battlefield battlefield, ArmySquare square, float time)
        {
            square.TrigPreSquare(time);
            if (square.Commander != null)
            {
                square.Commander.StartCD(time);
            }
        }


        /// <summary>
        /// 真正添加进战场
        /// </summary>
        public static void SquareRealJoin(this AI_Battlefield battlefield, ArmySquare square, float time)
        {
            // A unit whose SetGridObj call fails loses its grid here, which marks it for removal
            // by RemoveDeadActors a few steps later.
            if (square.Commander != null && (!square.Commander.SetGridObj(square.Commander, false)))
            {
                square.Commander.SetOwnerGrid(null, 0, 0);
            }
            for (int i = square.Units.Count, j = 0; j < i; j++)
            {
                var _unit = square.Units[j];
                if (!_unit.SetGridObj(_unit, false))
                {
                    _unit.SetOwnerGrid(null, 0, 0);
                }

            }

            // Removal must come before InitUnitCount and SetBehindHero: the count should cover
            // only placed units, and SetBehindHero reads OwnerGrid.Column of every remaining unit.
            battlefield.RemoveDeadActors(square, time);
            square.InitUnitCount = square.Units.Count;
            square.PreAssignFlagHeroActor();
            SetBehindHero(battlefield, square);

            if (square.Commander != null)
            {
                square.Commander.DoReadyEnter(time, square.Commander.Shape);
            }
            for (int i = square.Units.Count, j = 0; j < i; j++)
            {
                var _unit = square.Units[j];
                _unit.DoReadyEnter(time, _unit.Shape);

            }


            square.OnJoin(battlefield, time);
            // The Contains check keeps a square from being listed twice if it joins again.
            if (!battlefield.m_ArmySquareList.Contains(square))
            {
                battlefield.m_ArmySquareList.Add(square);
            }

            // Units start looking for enemies only after the square has joined and is listed on
            // the battlefield.
            for (int i = square.Units.Count, j = 0; j < i; j++)
            {
                square.Units[j].AddToFindEnemy();
            }

            if (square.Commander != null)
            {
                square.Commander.OnJoin(battlefield, time);
                square.Commander.NextRoundForceMeleeSH = null;
            }
            square.ReadyState = SquareReadyState.Joined;
        }


        /// <summary>
        /// Builds a square with no commander. Its info is synthesized: staticHeroID 0,
        /// soldiersCount 999, ten skill levels of 1, and fid taken from the formation. count, not
        /// soldiersCount, caps how many slots are filled.
        /// </summary>
        public static ArmySquare AddArmyCrossLine(this AI_Battlefield battlefield, IndependentFightFormation formation, ArmyFlag flag, int armyId, int count, bool userCtrl, float hpMod, float speedMod)
        {

            ArmySquare _square = PrivaLix.Create<ArmySquare>(new ArmySquare(battlefield));
            ArmySquareInfo _temC = PrivaLix.Create<ArmySquareInfo>();
            _temC.staticHeroID = 0;
            _temC.soldiersCount = 999;
            _temC.sklv = PrivaLix.CreateArray<short>(10);
            _temC.sklv[0] = _temC.sklv[1] = _temC.sklv[2] = _temC.sklv[3] = _temC.sklv[4] = _temC.sklv[5] = _temC.sklv[6] = _temC.sklv[7] = _temC.sklv[8] = _temC.sklv[9] = 1;
            _temC.Equips = null;
            _temC.zs = false;
            _temC.flag = flag;
            _temC.fid = formation.id;
            _temC.UserCtrl = userCtrl;

            _square.InfoInSF = _temC;
            _square.flag = flag;
            _square.Commander = null;
            _square.Args = MonoEX.Singleton<SData_Army>.Single.Get(armyId);
            _square.mrhpMod = hpMod;
            _square.mvelerMod = speedMod;
            _square.InitArgs();

            InitFormationUnit(battlefield, _square, formation, count, true);
            // InitUnitCount counts only units whose cell was on the map, since off-map units never
            // reach Units.
            _square.InitUnitCount = _square.Units.Count;
            _square.PreAssignFlagHeroActor();
            _square.InitInteractInfor();

            return _square;
        }


        /// <summary>
        /// Records the square's frontmost unit: for attackers, the one with the largest column
        /// (LeftFrontUnit); for others, the one with the smallest column (RightFrontUnit).
        /// </summary>
        public static void SetBehindHero(this AI_Battlefield battlefield, ArmySquare square)
        {
            var _hero = square.Commander;

            // The search starts at 0, so only a column above 0 can win; ties keep the first found,
            // with the commander checked before the units. Example: hero at column 3 and units at
            // 5 and 5 give the first unit at 5.
            byte _tmcr = 0;
            if (square.flag == ArmyFlag.Attacker)
            {
                if (_hero != null && _hero.OwnerGrid.Column > _tmcr)
                {
                    _tmcr = _hero.OwnerGrid.Column;
                    battlefield.m_BehindInfo.LeftFrontUnit = _hero;
                }
                foreach (var item in square.Units)
                {
                    if (item.OwnerGrid.Column > _tmcr)
                    {
                        _tmcr = item.OwnerGrid.Column;
                        battlefield.m_BehindInfo.LeftFrontUnit = item;
                    }
                }
            }
            else
            {
                // The mirror case starts at 255, so a unit at column 255 is never picked. When
                // nothing qualifies, the earlier RightFrontUnit stays.
                byte _tMRh = byte.MaxValue;
                if (_hero != null && _hero.OwnerGrid.Column < _tMRh)
                {
                    _tMRh = _hero.OwnerGrid.Column;
                    battlefield.m_BehindInfo.RightFrontUnit = _hero;
                }
                foreach (var item in square.Units)
                {
                    if (item.OwnerGrid.Column < _tMRh)
                    {
                        _tMRh = item.OwnerGrid.Column;
                        battlefield.m_BehindInfo.RightFrontUnit = item;
                    }
                }
            }
        }

        /// <summary>
        /// Creates display actors at time for the commander and for every unit of each square in
        /// the list.
        /// </summary>
        public static void PreinitDPActors(this AI_Battlefield battlefield, float time, List<ArmySquare> squares)
        {
            for (int _count = squares.Count, i = 0; i < _count; i++)
            {
                var _formation = squares[i];
                if (_formation.Commander != null)
                {
                    _formation.Commander.CreateDPActors(time);
                }
                foreach (var unit in _formation.Units)
                {
                    //不同于commander 这里签入全部Unit
                    unit.CreateDPActors(time);
                }
            }

        }


        /// <summary>
        /// 删掉死亡的unit
        /// </summary>
        public static void RemoveDeadActors(this AI_Battlefield battlefield, ArmySquare square, float time)
        {
            var _hero = square.Commander;
            if (_hero != null)
            {
                // A null OwnerGrid is the removal mark. The commander is taken out of both select
                // lists, its shape is destroyed, and Commander is set to null.
                if (_hero.OwnerGrid == null)
                {
                    square.attackSelectUnit.Remove(_hero);
                    square.idleSelectUnit.Remove(_hero);
                    square.Commander.Shape.DestroyAll(battlefield, time);
                    square.Commander = null;
                }
            }

            var _unitslst = square.Units;
            int _cunt = _unitslst.Count;
            // The loop runs backwards so RemoveAt(i) does not shift entries that have not been
            // visited yet.
            for (int i = _cunt - 1; i >= 0; i--)
            {
                var _unit = _unitslst[i];
                if (_unit.OwnerGrid == null)
                {
                    _unit.Shape.DestroyAll(battlefield, time);
                    square.attackSelectUnit.Remove(_unit);
                    square.idleSelectUnit.Remove(_unit);
                    _unitslst.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A unit leaves the field: its cells are freed and it stands on none.
        /// </summary>
        public static void RemoveSelf(this AI_FightUnit unit)
        {
            // Only a unit still on a grid is touched: its grid object is cleared first, and then
            // its owner grid is set to null.
            if (unit.OwnerGrid != null)
            {
                unit.SetGridObj(null, true);
                unit.SetOwnerGrid(null, 0, 0);
            }
        }
    }
}
