/*
 * Holds a named value tied to an algorithm Guid and a ROI list group Guid, with edit tracking.
 * BeginEdit snapshots the values and opens a log already keyed by the current Guid. CancelEdit
 * restores the values. EndEdit passes each property's current and snapshot values to the base
 * helpers setLogDetail and setlogProperty, in place of the per-type branches written out in the
 * user entities. SetValue copies another instance's data into this one while keeping its own Guid.
 */
using JALRERIX.Infrastructure;
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Marked serializable, unlike the two user entities.
    /// </summary>
    [Serializable]
    public class AlgorithmAllowanceInfo:EntityObjectBase
    {
        /// <summary>
        /// Only Guid and AlgorithmGuid are set here. RoiListGroupGuid, Name and Value start as
        /// null.
        /// </summary>
        public AlgorithmAllowanceInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            AlgorithmGuid = "";
        }

        #region 属性

        /// <summary>
        /// Declaration order differs from display order: AlgorithmGuid is 2, Name 3, Value 4 and
        /// RoiListGroupGuid 5.
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string AlgorithmGuid { get; set; }
        [GridDisplay(DisplayName = RoiListGroupGuid_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string RoiListGroupGuid { get; set; }

        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }

        [GridDisplay(DisplayName = Value_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Value { get; set; }

        #endregion 
        private bool m_Editing = false;
        /// <summary>
        /// Snapshot taken by BeginEdit, used by CancelEdit to restore and by EndEdit for old
        /// values.
        /// </summary>
        private AlgorithmAllowanceInfo _origianl = null;
        private const string AlgorithmGuid_DisplayName = "AlgorithmAllowanceInfo_AlgorithmGuid";
        private const string RoiListGroupGuid_DisplayName = "AlgorithmAllowanceInfo_RoiListGroupGuid";
        private const string Name_DisplayName = "AlgorithmAllowanceInfo_Name";
        private const string Value_DisplayName = "AlgorithmAllowanceInfo_Value";
        private const string BusinessName_DisplayName = "AlgorithmAllowanceInfo_BusinessName";

        #region override
        //浅复制:几个变量之间修改会相影响
        //深复制：完全是不同的变量了

        public override object Clone()
        {
            // Shallow copy; the new Guid gives the copy a separate identity while all other values
            // match.
            AlgorithmAllowanceInfo tmp = this.MemberwiseClone() as AlgorithmAllowanceInfo;
            tmp.Guid = System.Guid.NewGuid().ToString();
            return tmp;
        }

        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                _origianl = new AlgorithmAllowanceInfo()
                {
                    #region 属性赋值
                    Guid = Guid,
                    AlgorithmGuid = AlgorithmGuid,
                    RoiListGroupGuid = RoiListGroupGuid,
                    Name = Name,
                    Value = Value,
                    OrderId = OrderId,
                    #endregion 
                };
                m_Editing = true;
                // The primary key is fixed from the Guid at the start of the session, not at
                // EndEdit.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
               
            }
        }
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                #region 属性赋值
                Guid = _origianl.Guid;
                AlgorithmGuid = _origianl.AlgorithmGuid;
                RoiListGroupGuid = _origianl.RoiListGroupGuid;
                Name = _origianl.Name;
                Value = _origianl.Value;
                OrderId = _origianl.OrderId;
                #endregion

                m_Editing = false;
                _origianl = null;
                propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // As in the user entities, the session closes before the null check, so a missing
                // log still ends it.
                m_Editing = false;
                //构造日志对象
                if (propertyUpdatedLog == null) return;
                #region 通用属性属性赋值
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName),
                                this.Guid, this._origianl.Guid);
                setLogDetail("AlgorithmGuid", LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                                this.AlgorithmGuid, this._origianl.AlgorithmGuid);
                setLogDetail("RoiListGroupGuid", LanguageHelper.GetValue(RoiListGroupGuid_DisplayName),
                                this.RoiListGroupGuid, this._origianl.RoiListGroupGuid);
                setLogDetail("Name", LanguageHelper.GetValue(Name_DisplayName),
                                this.Name, this._origianl.Name);
                setLogDetail("Value", LanguageHelper.GetValue(Value_DisplayName),
                                this.Value, this._origianl.Value);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName),
                                this.OrderId, this._origianl.OrderId);
                // Table and business name go in after all six column details, naming
                // tbAlgorithmProperty as this entity's table.
                setlogProperty("tbAlgorithmProperty", LanguageHelper.GetValue(BusinessName_DisplayName));
                #endregion 
                _origianl = null;
            }
        }

        /// <summary>
        /// Copies every property except Guid from another AlgorithmAllowanceInfo, so this object
        /// keeps its identity. Input of any other type, or null, leaves it unchanged without error.
        /// </summary>
        public override void SetValue(EntityObjectBase entity)
        {
            AlgorithmAllowanceInfo tmp = entity as AlgorithmAllowanceInfo;
            if(tmp!=null)
            {
                 this.AlgorithmGuid = tmp.AlgorithmGuid;
                 this.RoiListGroupGuid = tmp.RoiListGroupGuid;
                 this.Name = tmp.Name;
                 this.Value = tmp.Value;
                 this.OrderId = tmp.OrderId;
            }
        }
        #endregion
    }
}
