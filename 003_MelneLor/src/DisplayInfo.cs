/*
 * Turns one row of a model table into an object. FillFieldIndex looks up each column's index by
 * name once and stores it in static fields; every constructor call then reads its row through
 * those indices. Because static shorts start at 0, FillFieldIndex must run on the same reader
 * layout before any row is built, or every read hits column 0. The constructor sets the inherited
 * ID, DisplayName, DependPacks, dependPackets and MoXingScale along with this class's own readonly
 * fields. conStr joins the row's values and the shared column indices into one string.
 */
using System.Collections.Generic;

using System;
using System.Text;


    /// <summary> 
    /// 模型表数据对象
    /// </summary>
    public class DisplayInfo : ClsModelData
    {
        public readonly short IsHero;//[LoadType]是否英雄 1 英雄 0 大厅娃娃
        public readonly string IdleAct;//[IdleAct]主公待机动作
        public readonly string WalkAct;//[WalkAct]走路动作
        internal static short IID;
        internal static short IYuzhiName;//[YuzhiName]立绘名称
        internal static short IDependPacks;//[DependPack]资源名
        internal static short IIsHero;//[LoadType]是否英雄 1 英雄 0 大厅娃娃
        internal static short IIdleAct;//[IdleAct]主公待机动作
        internal static short IWalkAct;//[WalkAct]走路动作
        internal static short IMoXingScale;//[MoXingScale]模型缩放

        public DisplayInfo(ITabReader reader, int row)
        {
            ID = reader.GetI16(IID, row);//[ID]
            DisplayName = reader.GetS(IYuzhiName, row);//[YuzhiName]立绘名称
            
            DependPacks = (reader.GetS(IDependPacks, row));//[DependPack]资源名
            // The list is emptied before it is refilled, so entries from an earlier fill are not
            // kept.
            dependPackets.Clear();
            // "-1" means the row has no dependent packs, and the list stays empty; otherwise "a;b"
            // gives ["packets", "a", "b"].
            if (DependPacks != "-1") {
                string[] temstr = DependPacks.Split(';');
                // "packets" always goes first, ahead of the split names.
                dependPackets.Add("packets");
                dependPackets.AddRange(temstr);
            }

            IdleAct = reader.GetS(IIdleAct, row);//[IdleAct]主公待机动作
            WalkAct = reader.GetS(IWalkAct, row);//[WalkAct]走路动作
            IsHero = reader.GetI16(IIsHero, row);//[LoadType]是否英雄 1 英雄 0 大厅娃娃
            // The column holds a whole-number percent, and dividing by 100f gives a float, so 150
            // becomes 1.5f.
            MoXingScale = reader.GetI16(IMoXingScale, row) / 100f;//[MoXingScale]模型缩放
        }

        internal static void FillFieldIndex(ITabReader reader)
        {
            IID = reader.ColumnName2Index("ID");
            IYuzhiName = reader.ColumnName2Index("YuzhiName");
            IDependPacks = reader.ColumnName2Index("DependPack");
            IIdleAct = reader.ColumnName2Index("IdleAct");
            IWalkAct = reader.ColumnName2Index("WalkAct");
            IIsHero = reader.ColumnName2Index("LoadType");
            IMoXingScale = reader.ColumnName2Index("MoXingScale");
        }

        /// <summary>
        /// Values go in with no separators, so IsHero 1 followed by IdleAct "idle" reads "1idle";
        /// the index part is the same for every row.
        /// </summary>
        public StringBuilder conStr() {
            StringBuilder str = new StringBuilder();
            str.Append(IsHero);
            str.Append(IdleAct);
            str.Append(WalkAct);

            str.Append(MoXingScale);//[MoXingScale]模型缩放

            str.Append(IID);//[ID]
            str.Append(IYuzhiName);//[YuzhiName]立绘名称

            str.Append(IDependPacks);//[DependPack]资源名
            str.Append(IIsHero);//[LoadType]是否英雄 1 英雄 0 大厅娃娃

            str.Append(IIdleAct);//[IdleAct]主公待机动作
            str.Append(IWalkAct);//[WalkAct]走路动作
            str.Append(IMoXingScale);//[MoXingScale]模型缩放
            return str;
        }
    }
