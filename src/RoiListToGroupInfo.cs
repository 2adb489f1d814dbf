/*
 * Holds one link row joining an ROI list (RoiListGuid) to an ROI group (RoiListGroupGuid),
 * identified by its own Guid. Its edit cycle snapshots, restores and logs just these three values,
 * and EndEdit closes the log under the table name "tbRoiListToGroup".
 */
using System;
using System.ComponentModel;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Roi列表与Roi组关联关系
    /// </summary>
    public class RoiListToGroupInfo : EntityObjectBase
    {
        /// <summary>
        /// Edit-session flag; BeginEdit takes a snapshot only when it is clear.
        /// </summary>
        bool m_Editing = false;
        RoiListToGroupInfo _origianl;

        /// <summary>
        /// Resource keys for grid headers and for the log's column aliases.
        /// </summary>
        private const string RoiListGuid_DisplayName = "RoiListToGroupInfo_RoiListGuid";
        private const string RoiListGroupGuid_DisplayName = "RoiListToGroupInfo_RoiListGroupGuid";
        private const string BusinessName_DisplayName = "RoiListToGroupInfo_BusinessName";

        public RoiListToGroupInfo()
            : base()
        {
            // A new link gets a fresh Guid and empty foreign-key strings.
            Guid = System.Guid.NewGuid().ToString();
            RoiListGuid = "";
            RoiListGroupGuid = "";
        }


        /// <summary>
        /// Foregin Key To RoiListInfo
        /// </summary>
        [GridDisplayAttribute(DisplayName = RoiListGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public String RoiListGuid { get; set; }
        /// <summary>
        /// Foregin Key To RoiListGroupInfo
        /// </summary>
        [GridDisplayAttribute(DisplayName = RoiListGroupGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String RoiListGroupGuid { get; set; }

        /// <summary>
        /// Copies both keys and gives the copy its own Guid, so the copy is a distinct link row
        /// between the same list and group.
        /// </summary>
        public override object Clone()
        {
            RoiListToGroupInfo item = this.MemberwiseClone() as RoiListToGroupInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }

        #region EntityObjectBase

        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // Unlike the other entities, OrderId is not snapshotted here, so CancelEdit does
                // not restore it and EndEdit does not log it.
                _origianl = new RoiListToGroupInfo
                {
                    Guid = this.Guid,
                    RoiListGuid = this.RoiListGuid,
                    RoiListGroupGuid = this.RoiListGroupGuid
                };

                m_Editing = true;
                // Only the operation type is recorded at this point.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };

            }
        }
        /// <summary>
        /// Restores Guid and both keys and clears the snapshot and log; outside an edit it does
        /// nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianl.Guid;
                this.RoiListGuid = _origianl.RoiListGuid;
                this.RoiListGroupGuid = _origianl.RoiListGroupGuid;

                m_Editing = false;
                _origianl = null;
                this.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // Cleared before the null check, so the session always ends here.
                m_Editing = false;
                if (this.propertyUpdatedLog == null || this._origianl == null)
                {
                    return;
                }
                // Passes the three values with their snapshot counterparts to setLogDetail, then
                // tags the log with "tbRoiListToGroup".
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), this.Guid, _origianl.Guid);
                setLogDetail("RoiListGuid", LanguageHelper.GetValue(RoiListGuid_DisplayName), this.RoiListGuid, _origianl.RoiListGuid);
                setLogDetail("RoiListGroupGuid", LanguageHelper.GetValue(RoiListGroupGuid_DisplayName), this.RoiListGroupGuid, _origianl.RoiListGroupGuid);
                setlogProperty("tbRoiListToGroup", LanguageHelper.GetValue(BusinessName_DisplayName));
                _origianl = null;
            }
        }

        #endregion
    }
}
