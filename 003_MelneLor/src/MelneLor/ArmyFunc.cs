using System;
using System.Collections.Generic;
using System.Linq;

namespace MelneLor
{
    public static class ArmyFunc
    {

        /// <summary>
        /// Places soldiers from formation slots 1..n-1; slot 0 belongs to the commander. When A_4
        /// is true new AI_Soldiers are created and added, otherwise the existing Units are reused in
        /// order and only re-positioned. A_3 caps how many slots are consumed.
        /// </summary>
        public static void InitFormationUnit(this AI_Battlefield A_0, ArmySquare A_1, FightFormation A_2, int A_3, bool A_4)
        {
            ArmyFlag A_6 = A_1.flag;
            AI_Soldier[] _unitarray = null;
            if (!A_4)
            {
                _unitarray = new AI_Soldier[A_1.Units.Count];
                A_1.Units.CopyTo(_unitarray);
            }

            UnitsInfo[] _positions = A_2.units;

            // Starts at j = 1 because slot 0 is the commander's position, so soldier j maps to
            // Units[j - 1].
            for (int i = _positions.Length, j = 1; j < i; j++)
            {
                // Every slot counts against A_3, even one whose grid cell is off the map, so a
                // square may end up with fewer units than A_3.
                if (A_3 <= 0)
                {
                    break;
                }
                UnitsInfo _posinfo = _positions[j];
                // With reuse, slot j needs Units[j - 1]; once j exceeds the copied count there is
                // no unit left to place.
                if (!A_4 && j > _unitarray.Length)
                {
                    break;
                }

                float _ox, _oz;
                DataMath.GetPosOffset(A_6, _posinfo.dir, out _ox, out _oz);
                AI_Soldier _unit;
                if (A_4)
                    _unit = new AI_Soldier(A_1, _ox, _oz, _posinfo.indent);
                else
                {
                    _unit = _unitarray[j - 1];
                    _unit.IndentPos = _posinfo.indent;
                    _unit.IsFirstMove = true;
                    _unit.DirX = _ox;
                    _unit.DirZ = _oz;
                }
                // A null cell means the slot lies outside the battle grid; the unit is then
                // neither placed nor, when newly created, added to Units.
                var _r = A_0.GridMap.GetItemReal(DataMath.GetXGridIndex(_posinfo.x, _posinfo.z, A_6, _posinfo.indent), _posinfo.z);
                if (_r != null)
                {
                    _unit.SetOwnerGrid(_r, 0, 0);
                    if (A_4) A_1.Units.Add(_unit);
                    // The flag-bearer is chosen by formation slot index, so it only takes effect
                    // if that slot landed on the grid.
                    if (j == A_2.QiZhiSBIndex)
                    {
                        A_1.mFlagHeroActor = _unit;
                    }
                    if (_posinfo.isk)
                    {
                        A_1.attackSelectUnit.Add(_unit);
                    }
                }
                A_3--;
            }
            // Slot 0 describes the commander, so its attack flag adds the commander rather than a
            // soldier. This assumes units has at least one entry.
            if (_positions[0].isk)
            {
                A_1.attackSelectUnit.Add(A_1.Commander);
            }


        }


        /// <summary>
        /// Variant for formations without a commander: every slot, including 0, is a soldier, so
        /// Units[j] maps directly to slot j. Reused units only get their indent updated, not their
        /// offsets.
        /// </summary>
        public static void InitFormationUnit(this AI_Battlefield A_0, ArmySquare A_1, IndependentFightFormation A_2, int A_3, bool A_4)
        {
            ArmyFlag A_6 = A_1.flag;
            AI_Soldier[] _unitarray = null;
            if (!A_4)
            {
                _unitarray = PrivaLix.CreateArray<AI_Soldier>(A_1.Units.Count);
                A_1.Units.CopyTo(_unitarray);
            }

            var _positions = A_2.units;

            for (int i = _positions.Length, j = 0; j < i; j++)
            {
                if (A_3 <= 0)
                {
                    break;
                }
                var _posinfo = _positions[j];
                // Uses >= here because indexing is zero-based, unlike the commander formation's j
                // - 1 mapping.
                if (!A_4 && j >= _unitarray.Length)
                {
                    break;
                }

                float _ox, _oz;
                DataMath.GetPosOffset(A_6, _posinfo.dir, out _ox, out _oz);
                AI_Soldier _unit;
                if (A_4)
                    _unit = new AI_Soldier(A_1, _ox, _oz, _posinfo.indent);
                else
                {
                    _unit = _unitarray[j];
                    _unit.IndentPos = _posinfo.indent;
                    _unit.IsFirstMove = true;
                }
                var _r = A_0.GridMap.GetItemReal(DataMath.GetXGridIndex(_posinfo.x, _posinfo.z, A_6, _posinfo.indent), _posinfo.z);
                if (_r != null)
                {
                    _unit.SetOwnerGrid(_r, 0, 0);
                    if (A_4) A_1.Units.Add(_unit);
                }
                A_3--;
            }


        }


        /// <summary>
        /// Builds a square whose commander stands on formation slot 0, then fills soldiers from the
        /// remaining slots. A_4 and A_5 are the hp and speed modifiers, A_6 the level modifier.
        /// </summary>
        public static ArmySquare AddHero(this AI_Battlefield A_0, ArmySquareInfo A_2, FightFormation A_3, float A_4, float A_5, float A_6 = 1)
        {
            var _formationinfo = A_3.units[0];
            AI_Hero _inst = new AI_Hero(A_2.fid, A_2.staticHeroID, _formationinfo.indent);
            _inst.Lvmod = A_6;

            // Attackers get +1 on X and defenders -1, mirroring the two sides of the field.
            if (A_2.flag == ArmyFlag.Attacker)
            {
                _inst.posXOffset = 1f;
                _inst.posZOffset = 0;
            }

            else
            {
                _inst.posXOffset = -1f;
                _inst.posZOffset = 0;

            }




            ArmySquare _square = PrivaLix.Create<ArmySquare>(new ArmySquare(A_0));
            _square.InfoInSF = A_2;
            _square.flag = A_2.flag;
            _square.Commander = _inst;
            _square.Args = MonoEX.Singleton<SData_Army>.Single.Get(_inst.Data.ArmyID);
            _square.mrhpMod = A_4;
            _square.mvelerMod = A_5;
            // InitArgs runs before placement; later steps read the army data set here.
            _square.InitArgs();

            var _r = A_0.GridMap.GetItemReal(DataMath.GetXGridIndex(_formationinfo.x, _formationinfo.z, A_2.flag, _formationinfo.indent), _formationinfo.z);
            // A commander off the grid is fatal here, whereas soldiers off the grid are just
            // skipped.
            if (_r == null)
            {
                throw (new Exception(string.Format("格子超出战斗区域 {0},{1}", (int)DataMath.GetXGridIndex(_formationinfo.x, _formationinfo.z, A_2.flag, _formationinfo.indent), (int)_formationinfo.z)));
            }

            float _ox, _oz;
            DataMath.GetPosOffset(A_2.flag, _formationinfo.dir, out _ox, out _oz);
            _inst.InitAttrs(_square, A_2.hp, _ox, _oz);

            _square.Commander.SetOwnerGrid(_r, 0, 0);
            int _count = A_2.soldiersCount;
            // The commander is already placed, so InitFormationUnit starts from slot 1.
            InitFormationUnit(A_0, _square, A_3, _count, true);
            _square.InitInteractInfor();
            return _square;
        }

        /// <summary>
        /// The charge: the square sets off toward the enemy.
        /// </summary>
        public static void ChargeUnit(this AI_Battlefield A_0, ArmySquare A_1, float A_t)
        {
            A_1.MB511(A_t);
        }

        public static void TrigPreSquare(this AI_Battlefield A_0, ArmySquare A_1, float A_t)
        {
            A_1.TrigPreSquare(A_t);
            if (A_1.Commander != null)
            {
                A_1.Commander.StartCD(A_t);
            }
        }


        /// <summary>
        /// 真正添加进战场
        /// </summary>
        public static void SquareRealJoin(this AI_Battlefield A_0, ArmySquare A_1, float A_t)
        {
            // A unit whose cell cannot be claimed is detached from the grid rather than removed.
            if (A_1.Commander != null && (!A_1.Commander.SetGridObj(A_1.Commander, false)))
            {
                A_1.Commander.SetOwnerGrid(null, 0, 0);
            }
            for (int i = A_1.Units.Count, j = 0; j < i; j++)
            {
                var _unit = A_1.Units[j];
                if (!_unit.SetGridObj(_unit, false))
                {
                    _unit.SetOwnerGrid(null, 0, 0);
                }

            }

            A_0.RemoveDeadActors(A_1, A_t);
            A_1.InitUnitCount = A_1.Units.Count;
            A_1.PreAssignFlagHeroActor();
            SetBehindHero(A_0, A_1);

            if (A_1.Commander != null)
            {
                A_1.Commander.DoReadyEnter(A_t, A_1.Commander.Shape);
            }
            for (int i = A_1.Units.Count, j = 0; j < i; j++)
            {
                var _unit = A_1.Units[j];
                _unit.DoReadyEnter(A_t, _unit.F9F78);

            }


            A_1.OnJoin(A_0, A_t);
            // Guards against joining the same square twice into the battlefield list.
            if (!A_0.m_ArmySquareList.Contains(A_1))
            {
                A_0.m_ArmySquareList.Add(A_1);
            }

            for (int i = A_1.Units.Count, j = 0; j < i; j++)
            {
                A_1.Units[j].AddToFindEnemy();
            }

            if (A_1.Commander != null)
            {
                A_1.Commander.OnJoin(A_0, A_t);
                A_1.Commander.NextRoundForceMeleeSH = null;
            }
            A_1.ReadyState = SquareReadyState.Joined;
        }


        public static ArmySquare AddArmyCrossLine(this AI_Battlefield A_0, IndependentFightFormation A_2, ArmyFlag A_3, int A_4, int A_5, bool A_User, float A_6, float A_7)
        {

            ArmySquare _square = PrivaLix.Create<ArmySquare>(new ArmySquare(A_0));
            ArmySquareInfo _temC = PrivaLix.Create<ArmySquareInfo>();
            _temC.staticHeroID = 0;
            _temC.soldiersCount = 999;
            _temC.sklv = PrivaLix.CreateArray<short>(10);
            _temC.sklv[0] = _temC.sklv[1] = _temC.sklv[2] = _temC.sklv[3] = _temC.sklv[4] = _temC.sklv[5] = _temC.sklv[6] = _temC.sklv[7] = _temC.sklv[8] = _temC.sklv[9] = 1;
            _temC.Equips = null;
            _temC.zs = false;
            _temC.flag = A_3;
            _temC.fid = A_2.id;
            _temC.UserCtrl = A_User;

            _square.InfoInSF = _temC;
            _square.flag = A_3;
            _square.Commander = null;
            _square.Args = MonoEX.Singleton<SData_Army>.Single.Get(A_4);
            _square.mrhpMod = A_6;
            _square.mvelerMod = A_7;
            _square.InitArgs();

            InitFormationUnit(A_0, _square, A_2, A_5, true);
            _square.InitUnitCount = _square.Units.Count;
            _square.PreAssignFlagHeroActor();
            _square.InitInteractInfor();

            return _square;
        }


        /// <summary>
        /// Attackers track the largest shaderQueueIndexLo as the left front unit, defenders the
        /// smallest as the right front unit. Only strictly better values replace the stored unit,
        /// so with ties the first one seen wins, commander before soldiers.
        /// </summary>
        public static void SetBehindHero(this AI_Battlefield A_0, ArmySquare A_1)
        {
            var _hero = A_1.Commander;

            byte _tmcr = 0;
            if (A_1.flag == ArmyFlag.Attacker)
            {
                // Starts at 0 and uses a strict >, so a square whose indices are all 0 leaves
                // LeftFrontUnit unchanged.
                if (_hero != null && _hero.OwnerGrid.Column > _tmcr)
                {
                    _tmcr = _hero.OwnerGrid.Column;
                    A_0.m_BehindInfo.LeftFrontUnit = _hero;
                }
                foreach (var item in A_1.Units)
                {
                    if (item.OwnerGrid.Column > _tmcr)
                    {
                        _tmcr = item.OwnerGrid.Column;
                        A_0.m_BehindInfo.LeftFrontUnit = item;
                    }
                }
            }
            else
            {
                // Starts at 255 and uses a strict <, so a square whose indices are all 255 leaves
                // RightFrontUnit unchanged.
                byte _tMRh = byte.MaxValue;
                if (_hero != null && _hero.OwnerGrid.Column < _tMRh)
                {
                    _tMRh = _hero.OwnerGrid.Column;
                    A_0.m_BehindInfo.RightFrontUnit = _hero;
                }
                foreach (var item in A_1.Units)
                {
                    if (item.OwnerGrid.Column < _tMRh)
                    {
                        _tMRh = item.OwnerGrid.Column;
                        A_0.m_BehindInfo.RightFrontUnit = item;
                    }
                }
            }
        }

        public static void PreinitDPActors(this AI_Battlefield A_0, float A_TX1, List<ArmySquare> A_2)
        {
            for (int _count = A_2.Count, i = 0; i < _count; i++)
            {
                var _formation = A_2[i];
                if (_formation.Commander != null)
                {
                    _formation.Commander.CreateDPActors(A_TX1);
                }
                foreach (var unit in _formation.Units)
                {
                    //不同于commander 这里签入全部Unit
                    unit.M30813BC(A_TX1);
                }
            }

        }


        /// <summary>
        /// 删掉死亡的unit
        /// </summary>
        public static void RemoveDeadActors(this AI_Battlefield A_0, ArmySquare A_1, float A_t)
        {
            var _hero = A_1.Commander;
            if (_hero != null)
            {
                if (_hero.OwnerGrid == null)
                {
                    A_1.attackSelectUnit.Remove(_hero);
                    A_1.idleSelectUnit.Remove(_hero);
                    A_1.Commander.Shape.DestroyAll(A_0, A_t);
                    A_1.Commander = null;
                }
            }

            var _unitslst = A_1.Units;
            int _cunt = _unitslst.Count;
            for (int i = _cunt - 1; i >= 0; i--)
            {
                var _unit = _unitslst[i];
                if (_unit.OwnerGrid == null)
                {
                    // Soldiers destroy ReadyShape, while the commander destroys Shape.
                    _unit.F9F78.DestroyAll(A_0, A_t);
                    A_1.attackSelectUnit.Remove(_unit);
                    A_1.idleSelectUnit.Remove(_unit);
                    _unitslst.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A unit leaves the field: its cells are freed and it stands on none.
        /// </summary>
        public static void RemoveSelf(this AI_FightUnit A_0)
        {
            if (A_0.OwnerGrid != null)
            {
                A_0.SetGridObj(null, true);
                A_0.SetOwnerGrid(null, 0, 0);
            }
        }
    }
}
