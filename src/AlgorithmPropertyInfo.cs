/*
 * Holds one named string value linked to an algorithm Guid and a region-group Guid, and records
 * edits to it for the change log. BeginEdit copies the fields into a private snapshot and opens a
 * log record. CancelEdit writes the snapshot back and discards the log. EndEdit passes each
 * field's current and snapshot values to setLogDetail and then sets the table and business name on
 * the log. CancelEdit and EndEdit do nothing unless BeginEdit ran first.
 */
using JALRERIX.Infrastructure;
using System;
using System.ComponentModel;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 算法属性集合
    /// </summary>
    [Serializable]
    public class AlgorithmPropertyInfo : EntityObjectBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public AlgorithmPropertyInfo()
        {
            // Each instance gets its own new Guid, and every string starts as "" rather than null.
            Guid = System.Guid.NewGuid().ToString();
            AlgorithmGuid = "";
            RoiListGroupGuid = "";
            Name = "";
            Value = "";
        }
        #endregion

        #region 属性

        /// <summary>
        /// 算法Guid
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string AlgorithmGuid
        {
            get;
            set;
        }

        /// <summary>
        /// 统计区域组Guid
        /// </summary>
        [GridDisplay(DisplayName = RoiListGroupGuid_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string RoiListGroupGuid
        {
            get;
            set;
        }

        /// <summary>
        /// 属性名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 属性值
        /// </summary>
        [GridDisplay(DisplayName = Value_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Value
        {
            get;
            set;
        }

        #endregion

        #region 方法
        /// <summary>
        /// 克隆对象的索引和唯一键
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares every field but its Guid, which is
            // replaced with a new one; the source's edit and pending log are left behind.
            AlgorithmPropertyInfo o = MemberwiseClone() as AlgorithmPropertyInfo;
            o.Guid = System.Guid.NewGuid().ToString();
            o.m_Editing = false;
            o.propertyUpdatedLog = null;
            return o;
        }

        /// <summary>
        /// Pre-edit snapshot that exists only between BeginEdit and EndEdit or CancelEdit; both of
        /// those clear it.
        /// </summary>
        AlgorithmPropertyInfo _origianl;

        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit, so a second BeginEdit cannot overwrite
        /// the snapshot taken by the first.
        /// </summary>
        bool m_Editing;

        /// <summary>
        /// 标记编辑属性的开始 当不调用此方法编辑属性值时属性将不会有修改记录
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            //已进入编辑状态则不执行
            if (!m_Editing)
            {
                // The copy goes into a fresh instance, so later assignments to this object leave
                // the snapshot as it was; the snapshot's own new Guid is overwritten with this
                // object's Guid.
                _origianl = new AlgorithmPropertyInfo() { Guid = Guid, AlgorithmGuid = AlgorithmGuid, RoiListGroupGuid = RoiListGroupGuid, Name = Name, Value = Value, OrderId = OrderId };
                m_Editing = true;
                // The log is keyed by the Guid at the start of the edit and keeps the operation
                // type passed in.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = Guid };
            }
        }

        /// <summary>
        /// 取消编辑模式 数据还原成编辑前的数据
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Guid and OrderId are restored too, so a cancelled edit leaves no change to the
                // key or the order.
                Guid = _origianl.Guid;
                AlgorithmGuid = _origianl.AlgorithmGuid;
                RoiListGroupGuid = _origianl.RoiListGroupGuid;
                Name = _origianl.Name;
                Value = _origianl.Value;
                OrderId = _origianl.OrderId;
                m_Editing = false;
                // With the snapshot and the log cleared, a later EndEdit finds m_Editing false and
                // records nothing.
                _origianl = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑模式
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before the null check, so the edit state ends even when the
                // method returns early.
                m_Editing = false;
                if (propertyUpdatedLog == null || _origianl == null) return;

                // Each call passes the column name, its localized label, the current value and the
                // snapshot value, and all six fields are passed whether or not they changed.
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), Guid, _origianl.Guid);
                setLogDetail("AlgorithmGuid", LanguageHelper.GetValue(AlgorithmGuid_DisplayName), AlgorithmGuid, _origianl.AlgorithmGuid);
                setLogDetail("RoiListGroupGuid", LanguageHelper.GetValue(RoiListGroupGuid_DisplayName), RoiListGroupGuid, _origianl.RoiListGroupGuid);
                setLogDetail("Name", LanguageHelper.GetValue(Name_DisplayName), Name, _origianl.Name);
                setLogDetail("Value", LanguageHelper.GetValue(Value_DisplayName), Value, _origianl.Value);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName), OrderId, _origianl.OrderId);
                // Unlike CancelEdit, this leaves propertyUpdatedLog set after the edit ends; only
                // the snapshot is released.
                setlogProperty("tbAlgorithmProperty", LanguageHelper.GetValue(BusinessName_DisplayName));
                _origianl = null;
            }
        }
        /// <summary>
        /// 将传入的对象属性与当前对象属性进行同步
        /// </summary>
        /// <param name="entity"></param>
        public override void SetValue(EntityObjectBase entity)
        {
            // Every tracked field except Guid is copied, so this object keeps its own key; a null
            // argument or one of another type changes nothing.
            AlgorithmPropertyInfo info = entity as AlgorithmPropertyInfo;
            if (info != null)
            {
                AlgorithmGuid = info.AlgorithmGuid;
                RoiListGroupGuid = info.RoiListGroupGuid;
                Name = info.Name;
                Value = info.Value;
                OrderId = info.OrderId;
            }
        }

        #endregion

        #region 数据显示绑定
        /// <summary>
        /// The GridDisplay attributes use these keys, and LanguageHelper.GetValue uses them to get
        /// the localized labels for log columns.
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "AlgorithmPropertyInfo_AlgorithmGuid";
        private const string RoiListGroupGuid_DisplayName = "AlgorithmPropertyInfo_RoiListGroupGuid";
        private const string Name_DisplayName = "AlgorithmPropertyInfo_Name";
        private const string Value_DisplayName = "AlgorithmPropertyInfo_Value";
        private const string BusinessName_DisplayName = "AlgorithmPropertyInfo_BusinessName";

        #endregion
    }
}
