/*
 * Holds one ROI list with a name, description, enable flag and offset settings, plus the RoiInfo
 * entries it contains in Rois. BeginEdit snapshots the scalar fields and OrderId and opens a log
 * with the operation type, and CancelEdit restores them. EndEdit passes each field pair to
 * setLogDetail and closes the log under "tbRoiList". Rois is not part of that cycle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Roi列表工具
    /// </summary>
    public class RoiListInfo:EntityObjectBase
    {
        /// <summary>
        /// Open-edit flag checked by all three edit methods; repeated BeginEdit calls do not
        /// replace the snapshot.
        /// </summary>
        bool m_Editing = false;
        RoiListInfo _origianl;

        /// <summary>
        /// Resource keys passed to LanguageHelper.GetValue for grid headers and log aliases.
        /// </summary>
        private const string Name_DisplayName = "RoiListInfo_Name";
        private const string Description_DisplayName = "RoiListInfo_Description";
        private const string Enable_DisplayName = "RoiListInfo_Enable";
        private const string OffsetValue_DisplayName = "RoiListInfo_OffsetValue";
        private const string OffsetValueType_DisplayName = "RoiListInfo_OffsetValueType";
        private const string OffsetQuoteIndex_DisplayName = "RoiListInfo_OffsetQuoteIndex";
        private const string BusinessName_DisplayName = "RoiListInfo_BusinessName";

        public RoiListInfo()
            : base()
        {
            // A new list starts disabled, with empty name, description and OffsetValue, and with
            // OffsetValueType and OffsetQuoteIndex at 0. Rois stays null until it is assigned.
            Guid = System.Guid.NewGuid().ToString();
            Name = "";
            Description = "";
            Enable = false;
            OffsetValue = "";
            OffsetValueType = 0;
            OffsetQuoteIndex = 0;
        }

        /// <summary>
        /// ROI点名称
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public String Name { get; set; }
        /// <summary>
        /// 说明；对ROI点的详细说明
        /// </summary>
        [GridDisplayAttribute(DisplayName = Description_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String Description { get; set; }
        /// <summary>
        /// ROI点使能标识
        /// </summary>
        [GridDisplayAttribute(DisplayName = Enable_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public Boolean Enable { get; set; }

        /// <summary>
        /// 偏移量
        /// </summary>
        [GridDisplayAttribute(DisplayName = OffsetValue_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public String OffsetValue { get; set; }

        /// <summary>
        /// 偏移类型：
        /// 0-像素坐标偏移；
        /// 1-物理坐标偏移；
        /// </summary>
        [GridDisplayAttribute(DisplayName = OffsetValueType_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public Int32 OffsetValueType { get; set; }
        /// <summary>
        /// 偏移量图像Roi快照索引
        /// </summary>
        [GridDisplayAttribute(DisplayName = OffsetQuoteIndex_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public Int32 OffsetQuoteIndex { get; set; }
        /// <summary>
        /// Shallow copy with a fresh Guid. The clone refers to the same Rois list object, so
        /// entries added or removed through one are seen by the other.
        /// </summary>
        public override object Clone()
        {
            RoiListInfo item = this.MemberwiseClone() as RoiListInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }

        #region EntityObjectBase

        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // Six local fields plus OrderId are copied here; Rois is not.
                _origianl = new RoiListInfo
                {
                    Guid = this.Guid,
                    Name = this.Name,
                    Description = this.Description,
                    Enable = this.Enable,
                    OffsetValue = this.OffsetValue,
                    OffsetValueType = this.OffsetValueType,
                    OffsetQuoteIndex = this.OffsetQuoteIndex,
                    OrderId = this.OrderId,
                };

                m_Editing = true;
                // Holds the operation type until EndEdit fills in the details.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };

            }
        }
        /// <summary>
        /// Puts back the eight snapshotted values and clears both snapshot and log. Because the
        /// flag is also cleared, a CancelEdit followed by EndEdit logs nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianl.Guid;
                this.Name = _origianl.Name;
                this.Description = _origianl.Description;
                this.Enable = _origianl.Enable;
                this.OffsetValue = _origianl.OffsetValue;
                this.OffsetValueType = _origianl.OffsetValueType;
                this.OffsetQuoteIndex = _origianl.OffsetQuoteIndex;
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
                // Ends the session before checking the log and snapshot, so the session closes
                // even when the log is missing.
                m_Editing = false;
                if (this.propertyUpdatedLog == null || this._origianl == null)
                {
                    return;
                }
                // Fields are logged in snapshot order. Enable is passed as a Boolean,
                // OffsetValueType and OffsetQuoteIndex as integers, and the rest as strings.
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), this.Guid, _origianl.Guid);
                setLogDetail("Name", LanguageHelper.GetValue(Name_DisplayName), this.Name, _origianl.Name);
                setLogDetail("Description", LanguageHelper.GetValue(Description_DisplayName), this.Description, _origianl.Description);
                setLogDetail("Enable", LanguageHelper.GetValue(Enable_DisplayName), this.Enable, _origianl.Enable);
                setLogDetail("OffsetValue", LanguageHelper.GetValue(OffsetValue_DisplayName), this.OffsetValue, _origianl.OffsetValue);
                setLogDetail("OffsetValueType", LanguageHelper.GetValue(OffsetValueType_DisplayName), this.OffsetValueType, _origianl.OffsetValueType);
                setLogDetail("OffsetQuoteIndex", LanguageHelper.GetValue(OffsetQuoteIndex_DisplayName), this.OffsetQuoteIndex, _origianl.OffsetQuoteIndex);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName), this.OrderId, _origianl.OrderId);
                // Marks the log with the "tbRoiList" table and the localized business name, then
                // releases the snapshot.
                setlogProperty("tbRoiList", LanguageHelper.GetValue(BusinessName_DisplayName));
                _origianl = null;
            }
        }

        #endregion

        /// <summary>
        /// Roi工具列表
        /// </summary>
        public List<RoiInfo> Rois { get; set; }
    }
}
