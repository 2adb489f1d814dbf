/*
 * Holds one camera setting as three text fields, plus the Guid and OrderId it shares with other
 * entities, and turns changes to them into an audit log. BeginEdit takes a snapshot of the current
 * values and opens a LogSettingInfo. CancelEdit then copies the snapshot back and drops the log,
 * while EndEdit compares the values with the snapshot and adds one detail row per column. All
 * three methods check the editing flag first, so calls outside a BeginEdit pair do nothing. After
 * EndEdit, propertyUpdatedLog is either null, meaning nothing was recorded, or a complete entry
 * for the "tbCameraSetting" table.
 */
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 相机设置实体类
    /// </summary>
    public class CameraSettingInfo : EntityObjectBase
    {
        #region Field

        /// <summary>
        /// Set from BeginEdit until the matching EndEdit or CancelEdit. A second BeginEdit while it
        /// is set is ignored, so the first snapshot and the first operation type are kept.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Copy of the field values taken at BeginEdit. EndEdit reads it for old values and
        /// CancelEdit restores from it, and both set it back to null.
        /// </summary>
        private CameraSettingInfo _origianlCameraSettingInfo;

        /// <summary>
        /// Each key is used twice: as the grid column's display name, and as the LanguageHelper key
        /// that supplies the column alias in log details. A column's header and its log alias
        /// therefore come from the same entry.
        /// </summary>
        private const string CameraGuid_DisplayName = "CameraSettingInfo_CameraGuid";
        private const string Name_DisplayName = "CameraSettingInfo_Name";
        private const string Value_DisplayName = "CameraSettingInfo_Value";
        /// <summary>
        /// EndEdit looks this up through LanguageHelper to fill the log's BusinessName; no grid
        /// column uses it.
        /// </summary>
        private const string BusinessName_DisplayName = "CameraSettingInfo_BusinessName";


        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化一个<see cref="CameraSettingInfo"/>类型的实例
        /// </summary>
        public CameraSettingInfo()
        {
            // Each instance gets a fresh Guid, and the three text fields start as empty strings
            // rather than null; EndEdit logs a null text as an empty string.
            Guid = System.Guid.NewGuid().ToString();
            CameraGuid = "";
            Name = "";
            Value = "";
        }

        #endregion


        #region Property

        /// <summary>
        /// The grid shows CameraGuid, Name and Value as columns ordered 2, 3 and 4.
        /// </summary>
        [GridDisplay(DisplayName = CameraGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string CameraGuid { get; set; }


        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }


        [GridDisplay(DisplayName = Value_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Value { get; set; }


        #endregion

        #region Method

        /// <summary>
        /// 复制对象
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, so a clone taken during an edit shares the
            // source's editing flag, snapshot object and log reference. Only the Guid is replaced,
            // which gives the copy its own key.
            var item = MemberwiseClone() as CameraSettingInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }

        /// <summary>
        /// 启动编辑
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot is built through the constructor, which draws a new Guid, and the
                // initializer then overwrites it with this instance's Guid, so the snapshot
                // carries the same key.
                _origianlCameraSettingInfo = new CameraSettingInfo
                {
                    Guid = Guid,
                    CameraGuid = CameraGuid,
                    Name = Name,
                    Value = Value,
                    OrderId = OrderId,
                };
                m_Editing = true;

                // The log starts with only the operation type and the key; EndEdit adds the detail
                // rows and the remaining header fields.
                propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = Guid,
                };
            }
        }
        /// <summary>
        /// 取消编辑
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Guid is restored as well, so an edit that changed the key is undone along with
                // the other values.
                Guid = _origianlCameraSettingInfo.Guid;
                CameraGuid = _origianlCameraSettingInfo.CameraGuid;
                Name = _origianlCameraSettingInfo.Name;
                Value = _origianlCameraSettingInfo.Value;
                OrderId = _origianlCameraSettingInfo.OrderId;
                m_Editing = false;
                // The flag is off and the log is null after this, so a later EndEdit records
                // nothing.
                _origianlCameraSettingInfo = null;
                propertyUpdatedLog = null;
            }
        }
        /// <summary>
        /// 结束编辑
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before any other check, so every way out of this block,
                // including the early return, ends the edit.
                m_Editing = false;
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete log every column with an empty old value, whether or not anything
                // changed. Guid and OrderId go through ToString, while the text fields turn null
                // into "".
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "CameraGuid", ColumnAlias = LanguageHelper.GetValue(CameraGuid_DisplayName), ColumnType = typeof(string).ToString(), NewValue = CameraGuid ?? "", OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = typeof(string).ToString(), NewValue = Name ?? "", OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Value", ColumnAlias = LanguageHelper.GetValue(Value_DisplayName), ColumnType = typeof(string).ToString(), NewValue = Value ?? "", OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = "" });
                }
                // Edit logs only the columns whose value differs from the snapshot, and strings
                // compare by value. Changing Name from "A" to "B" adds one row with OldValue "A"
                // and NewValue "B"; assigning "A" again adds none.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlCameraSettingInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = _origianlCameraSettingInfo.Guid.ToString() });
                    }
                    if (_origianlCameraSettingInfo.CameraGuid != CameraGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "CameraGuid", ColumnAlias = LanguageHelper.GetValue(CameraGuid_DisplayName), ColumnType = typeof(string).ToString(), NewValue = CameraGuid ?? "", OldValue = _origianlCameraSettingInfo.CameraGuid ?? "" });
                    }
                    if (_origianlCameraSettingInfo.Name != Name)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = typeof(string).ToString(), NewValue = Name ?? "", OldValue = _origianlCameraSettingInfo.Name ?? "" });
                    }
                    if (_origianlCameraSettingInfo.Value != Value)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Value", ColumnAlias = LanguageHelper.GetValue(Value_DisplayName), ColumnType = typeof(string).ToString(), NewValue = Value ?? "", OldValue = _origianlCameraSettingInfo.Value ?? "" });
                    }
                    if (_origianlCameraSettingInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = _origianlCameraSettingInfo.OrderId.ToString() });
                    }
                }
                // An Edit with no differences leaves the list empty, and the log is set to null so
                // no empty entry remains.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is the local clock as text, in year-month-day form with a 24-hour
                    // time to the second.
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is reset to the current Guid, which differs from the value set in
                    // BeginEdit if the edit changed Guid.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbCameraSetting";
                }
                // The snapshot is released here, and the next BeginEdit builds a new one.
                _origianlCameraSettingInfo = null;
            }
        }

        #endregion
    }
}
