/*
 * Holds one ROI group linked to an algorithm through AlgorithmGuid, with name, color, group type
 * and description. It also carries in-memory collections of its ROI lists and of algorithm
 * properties and allowances. BeginEdit, CancelEdit and EndEdit share the m_Editing flag and
 * _origianl snapshot, and EndEdit logs against the table name "tbRoiListGroup". The list and
 * object properties sit outside the edit cycle: they are never snapshotted, restored or logged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Roi组工具
    /// </summary>
    public class RoiListGroupInfo:EntityObjectBase
    {
        /// <summary>
        /// Set by BeginEdit and cleared by CancelEdit or EndEdit; a BeginEdit during an open
        /// session does nothing.
        /// </summary>
        bool m_Editing = false;
        RoiListGroupInfo _origianl;

        /// <summary>
        /// Resource keys looked up through LanguageHelper for grid headers and log column aliases.
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "RoiListGroupInfo_AlgorithmGuid";
        private const string Name_DisplayName = "RoiListGroupInfo_Name";
        private const string Color_DisplayName = "RoiListGroupInfo_Color";
        private const string GroupType_DisplayName = "RoiListGroupInfo_GroupType";
        private const string Description_DisplayName = "RoiListGroupInfo_Description";
        private const string BusinessName_DisplayName = "RoiListGroupInfo_BusinessName";

        public RoiListGroupInfo()
            : base()
        {
            // A new group gets a fresh Guid, empty text fields and the NoneGroup type. The
            // collection properties are left null.
            Guid = System.Guid.NewGuid().ToString();
            AlgorithmGuid = "";
            Name = "";
            Color = "";
            GroupType = ROIGroupType.NoneGroup;
            Description = "";
        }

        /// <summary>
        /// 算法GUID
        /// </summary>
        [GridDisplayAttribute(DisplayName = AlgorithmGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public String AlgorithmGuid { get; set; }
        /// <summary>
        /// Roi点组名称
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String Name { get; set; }
        /// <summary>
        /// Roi点组颜色([R, G, B])
        /// </summary>
        [GridDisplayAttribute(DisplayName = Color_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public String Color { get; set; }

        /// <summary>
        /// Roi点组类型：可查找组；不可查找组
        /// </summary>
        [GridDisplayAttribute(DisplayName = GroupType_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public ROIGroupType GroupType { get; set; }

        /// <summary>
        /// Roi点组说明
        /// </summary>
        [GridDisplayAttribute(DisplayName = Description_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public String Description { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same RoisList, AlgPropertyList and
        /// AlgAllowanceList instances and the same AlgProperty and AlgAllowance objects. Only Guid
        /// is new.
        /// </summary>
        public override object Clone()
        {
            RoiListGroupInfo item = this.MemberwiseClone() as RoiListGroupInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }

        #region EntityObjectBase

        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // Only the scalar fields and OrderId are snapshotted, so changes made to the
                // collections during an edit survive CancelEdit.
                _origianl = new RoiListGroupInfo
                {
                    Guid = this.Guid,
                    AlgorithmGuid = this.AlgorithmGuid,
                    Name = this.Name,
                    Color = this.Color,
                    GroupType = this.GroupType,
                    Description = this.Description,
                    OrderId = this.OrderId,
                };

                m_Editing = true;
                // The log starts with just the operation type; its details and table data are
                // filled in by EndEdit.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };

            }
        }
        /// <summary>
        /// Restores the seven snapshotted values and discards both snapshot and log; it does
        /// nothing outside an edit.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianl.Guid;
                this.AlgorithmGuid = _origianl.AlgorithmGuid;
                this.Name = _origianl.Name;
                this.Color = _origianl.Color;
                this.GroupType = _origianl.GroupType;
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
                // Cleared first so the session closes even when the null check below returns
                // early.
                m_Editing = false;
                if (this.propertyUpdatedLog == null || this._origianl == null)
                {
                    return;
                }
                // Each scalar field is passed to setLogDetail with its new and snapshot values.
                // setlogProperty then tags the log with "tbRoiListGroup" and the localized
                // business name.
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), this.Guid, _origianl.Guid);
                setLogDetail("AlgorithmGuid", LanguageHelper.GetValue(AlgorithmGuid_DisplayName), this.AlgorithmGuid, _origianl.AlgorithmGuid);
                setLogDetail("Name", LanguageHelper.GetValue(Name_DisplayName), this.Name, _origianl.Name);
                setLogDetail("Color", LanguageHelper.GetValue(Color_DisplayName), this.Color, _origianl.Color);
                setLogDetail("GroupType", LanguageHelper.GetValue(GroupType_DisplayName), this.GroupType, _origianl.GroupType);
                setLogDetail("Description", LanguageHelper.GetValue(Description_DisplayName), this.Description, _origianl.Description);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName), this.OrderId, _origianl.OrderId);
                setlogProperty("tbRoiListGroup", LanguageHelper.GetValue(BusinessName_DisplayName));
                _origianl = null;
            }
        }

        #endregion

        /// <summary>
        /// RoiListInfo列表
        /// </summary>
        public List<RoiListInfo> RoisList { get; set; }

        #region 算法属性
        /// <summary>
        /// 算法属性
        /// </summary>
        public List<AlgorithmPropertyInfo> AlgPropertyList { get; set; }
        /// <summary>
        /// 算法属性实体
        /// </summary>
        public Object AlgProperty { get; set; }
        #endregion

        #region 允许偏差值
        /// <summary>
        /// 算法允许偏差值列表
        /// </summary>
        public List<AlgorithmAllowanceInfo> AlgAllowanceList { get; set; }
        /// <summary>
        /// 算法允许偏差值实体
        /// </summary>
        public Object AlgAllowance { get; set; }
        #endregion
    }
}
