/*
 * Holds one ROI entry that belongs to an ROI list through RoiListGuid, along with its value,
 * source, type, status and quote data. BeginEdit snapshots all editable fields plus OrderId into
 * _origianl and opens a log with the operation type, and CancelEdit restores them. EndEdit hands
 * each field pair to the base setLogDetail helper and then calls setlogProperty with the table
 * name "tbRoi". Clone yields a copy with a new Guid.
 */
using System;
using System.ComponentModel;
using JALRERIX.Infrastructure;
using System.ComponentModel.DataAnnotations;

namespace JALRERIX.Entity
{
    /// <summary>
    /// ROI工具
    /// </summary>
    public class RoiInfo : EntityObjectBase
    {
        /// <summary>
        /// Edit-session flag. BeginEdit acts only when it is clear, so a second BeginEdit keeps the
        /// first snapshot.
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// Snapshot made in BeginEdit, read by CancelEdit and EndEdit and cleared by both.
        /// </summary>
        RoiInfo _origianl;

        /// <summary>
        /// Resource keys for LanguageHelper.GetValue, used as grid headers and as column aliases in
        /// the edit log.
        /// </summary>
        private const string RoiListGuid_DisplayName = "RoiInfo_RoiListGuid";
        private const string Name_DisplayName = "RoiInfo_Name";
        private const string Value_DisplayName = "RoiInfo_Value";
        private const string Source_DisplayName = "RoiInfo_Source";
        private const string RoiType_DisplayName = "RoiInfo_RoiType";
        private const string ParamStatus_DisplayName = "RoiInfo_ParamStatus";
        private const string QuoteKey_DisplayName = "RoiInfo_QuoteKey";
        private const string QuoteIndex_DisplayName = "RoiInfo_QuoteIndex";
        private const string Description_DisplayName = "RoiInfo_Description";
        private const string BusinessName_DisplayName = "RoiInfo_BusinessName";

        public RoiInfo()
            : base()
        {
            // Defaults are a fresh Guid, empty strings for the text fields, source Input, status
            // Effective, and zero for RoiType and QuoteIndex.
            Guid = System.Guid.NewGuid().ToString();
            RoiListGuid = "";
            Name = "";
            Value = "";
            Source = eROISource.Input;
            RoiType = 0;
            ParamStatus = ParamStatus.Effective;
            QuoteKey = "";
            QuoteIndex = 0;
            Description = "";
        }

        /// <summary>
        /// Foregin Key To RoiListInfo
        /// </summary>
        [GridDisplayAttribute(DisplayName = RoiListGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public String RoiListGuid { get; set; }
        /// <summary>
        /// ROI工具名称
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String Name { get; set; }
        /// <summary>
        /// ROI值
        /// </summary>
        [GridDisplayAttribute(DisplayName = Value_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public String Value { get; set; }
        /// <summary>
        /// Roi数据来源：0-输入,1-查询
        /// </summary>
        [GridDisplayAttribute(DisplayName = Source_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public eROISource Source { get; set; }
        /// <summary>
        /// Roi类型
        /// </summary>
        [GridDisplayAttribute(DisplayName = RoiType_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public int RoiType { get; set; }

        /// <summary>
        /// 参数状态：生效，失效，停用
        /// </summary>
        [GridDisplayAttribute(DisplayName = ParamStatus_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public ParamStatus ParamStatus { get; set; }

        /// <summary>
        /// 引用键
        /// </summary>
        [GridDisplayAttribute(DisplayName = QuoteKey_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public String QuoteKey { get; set; }

        /// <summary>
        /// 引用更新索引
        /// </summary>
        [GridDisplayAttribute(DisplayName = QuoteIndex_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.String)]
        public int QuoteIndex { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [GridDisplayAttribute(DisplayName = Description_DisplayName, Order = 9, Visible = true, ColumnType = GridColumnType.String)]
        public String Description { get; set; }

        /// <summary>
        /// MemberwiseClone copies all fields, including the edit flag and snapshot reference. Only
        /// Guid is replaced, so the copy becomes a separate record.
        /// </summary>
        public override object Clone()
        {
            RoiInfo item = this.MemberwiseClone() as RoiInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }

        #region EntityObjectBase

        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // Covers every public field of this class plus OrderId from the base class. A new
                // field must be added here, in CancelEdit and in EndEdit to be restored and
                // logged.
                _origianl = new RoiInfo
                {
                    Guid = this.Guid,
                    RoiListGuid = this.RoiListGuid,
                    Name = this.Name,
                    Value = this.Value,
                    Source = this.Source,
                    RoiType = this.RoiType,
                    ParamStatus=this.ParamStatus,
                    QuoteKey = this.QuoteKey,
                    QuoteIndex = this.QuoteIndex,
                    Description = this.Description,
                    OrderId = this.OrderId,
                };

                m_Editing = true;
                // Unlike PatternInfo, no PrimaryKey is set here; the log holds only the operation
                // type until EndEdit.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };

            }
        }
        /// <summary>
        /// Acts only during an edit. It restores all eleven snapshotted values and drops both
        /// snapshot and log.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianl.Guid;
                this.RoiListGuid = _origianl.RoiListGuid;
                this.Name = _origianl.Name;
                this.Value = _origianl.Value;
                this.Source = _origianl.Source;
                this.RoiType = _origianl.RoiType;
                this.ParamStatus = _origianl.ParamStatus;
                this.QuoteKey = _origianl.QuoteKey;
                this.QuoteIndex = _origianl.QuoteIndex;
                this.Description = _origianl.Description;
                this.OrderId = _origianl.OrderId;

                m_Editing = false;
                _origianl = null;
                this.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared before the null checks, so the session ends even if the log
                // or the snapshot is missing.
                m_Editing = false;
                if (this.propertyUpdatedLog == null || this._origianl == null)
                {
                    return;
                }
                // Each field is passed with its current and snapshot values in the same order as
                // the snapshot; setLogDetail receives every pair, changed or not.
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), this.Guid, _origianl.Guid);
                setLogDetail("RoiListGuid", LanguageHelper.GetValue(RoiListGuid_DisplayName), this.RoiListGuid, _origianl.RoiListGuid);
                setLogDetail("Name", LanguageHelper.GetValue(Name_DisplayName), this.Name, _origianl.Name);
                setLogDetail("Value", LanguageHelper.GetValue(Value_DisplayName), this.Value, _origianl.Value);
                setLogDetail("Source", LanguageHelper.GetValue(Source_DisplayName), this.Source, _origianl.Source);
                setLogDetail("RoiType", LanguageHelper.GetValue(RoiType_DisplayName), this.RoiType, _origianl.RoiType);
                setLogDetail("ParamStatus", LanguageHelper.GetValue(ParamStatus_DisplayName), this.ParamStatus, _origianl.ParamStatus);
                setLogDetail("QuoteKey", LanguageHelper.GetValue(QuoteKey_DisplayName), this.QuoteKey, _origianl.QuoteKey);
                setLogDetail("QuoteIndex", LanguageHelper.GetValue(QuoteIndex_DisplayName), this.QuoteIndex, _origianl.QuoteIndex);
                setLogDetail("Description", LanguageHelper.GetValue(Description_DisplayName), this.Description, _origianl.Description);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName), this.OrderId, _origianl.OrderId);
                // Finishes the log with the table name "tbRoi" and a localized business name,
                // after which the snapshot is released.
                setlogProperty("tbRoi", LanguageHelper.GetValue(BusinessName_DisplayName));
                _origianl = null;
            }
        }

        #endregion
    }
}
