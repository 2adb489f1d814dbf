/*
 * Holds one keyed value for an algorithm record (AlgorithmGuid, KeyName, a WrapperType tag and a
 * string KeyValue), with grid display metadata on each property and an edit transaction that
 * produces an audit log. BeginEdit snapshots the current field values and opens a pending log
 * tagged with the operation type. CancelEdit restores the snapshot and discards the log. EndEdit
 * compares against the snapshot, fills the log's detail rows, and then either drops the log when
 * it is empty or stamps it with business name, time, primary key and table name. Guid, OrderId,
 * their display keys and propertyUpdatedLog are inherited from EntityObjectBase.
 */
using System;
using JALRERIX.Infrastructure;
using WrapperDef = JALRERIX.Infrastructure.WrapperDef;
namespace JALRERIX.Entity
{
    public class AlgorithmStdDataInfo : EntityObjectBase
    {

        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit; a second BeginEdit during an edit does
        /// nothing, so the first snapshot and operation type are kept.
        /// </summary>
        bool m_Editing;
        /// <summary>
        /// Snapshot of the field values taken at BeginEdit; it is non-null only while an edit is
        /// open.
        /// </summary>
        AlgorithmStdDataInfo _origianlAlgorithmStdDataInfo;

        /// <summary>
        /// These resource keys serve as grid column display names and are passed to
        /// LanguageHelper.GetValue to get the localized column aliases written into the log.
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "AlgorithmStdDataInfo_AlgorithmGuid";
        private const string KeyName_DisplayName = "AlgorithmStdDataInfo_KeyName";
        private const string WrapperType_DisplayName = "AlgorithmStdDataInfo_WrapperType";
        private const string KeyValue_DisplayName = "AlgorithmStdDataInfo_KeyValue";
        private const string BusinessName_DisplayName = "AlgorithmStdDataInfo_BusinessName";

        #region Public

        /// <summary>
        /// Fields start as empty strings rather than null, so the GetType and ToString calls in
        /// EndEdit succeed unless a caller later assigns null.
        /// </summary>
        public AlgorithmStdDataInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.AlgorithmGuid = "";
            this.KeyName = "";
            this.WrapperType = WrapperDef.WrapperType.Int;
            this.KeyValue = "";
        }
        /// <summary>
        /// AlgorithmGuid
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.ExtendAttribute)]
        public string AlgorithmGuid { get; set; }

        /// <summary>
        /// KeyName
        /// </summary>
        [GridDisplay(DisplayName = KeyName_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.ExtendAttribute)]
        public string KeyName { get; set; }

        /// <summary>
        /// WrapperType
        /// </summary>
        [GridDisplay(DisplayName = WrapperType_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.ExtendAttribute)]
        public WrapperDef.WrapperType WrapperType { get; set; }

        /// <summary>
        /// KeyValue
        /// </summary>
        [GridDisplay(DisplayName = KeyValue_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.ExtendAttribute)]
        public string KeyValue { get; set; }

        public override object Clone()
        {
            // MemberwiseClone is shallow, so a clone made mid-edit carries the same editing flag,
            // snapshot and pending log references.
            AlgorithmStdDataInfo result = this.MemberwiseClone() as AlgorithmStdDataInfo;
            // A fresh Guid makes the copy a separate record with its own primary key.
            result.Guid = System.Guid.NewGuid().ToString();
            return result;
        }

        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // The snapshot covers every field EndEdit compares, including the inherited Guid
                // and OrderId; a new property must be added here, in CancelEdit and in both
                // logging branches.
                _origianlAlgorithmStdDataInfo = new AlgorithmStdDataInfo()
                {
                    Guid = this.Guid,
                    AlgorithmGuid = this.AlgorithmGuid,
                    KeyName = this.KeyName,
                    WrapperType = this.WrapperType,
                    KeyValue = this.KeyValue,
                    OrderId = this.OrderId,
                };
                m_Editing = true;
                // Each edit gets a fresh log, and its operation type selects the branch taken in
                // EndEdit.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType }
                ;
            }
        }
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                // Restores all six snapshotted fields, undoing any change made since BeginEdit.
                this.Guid = _origianlAlgorithmStdDataInfo.Guid;
                this.AlgorithmGuid = _origianlAlgorithmStdDataInfo.AlgorithmGuid;
                this.KeyName = _origianlAlgorithmStdDataInfo.KeyName;
                this.WrapperType = _origianlAlgorithmStdDataInfo.WrapperType;
                this.KeyValue = _origianlAlgorithmStdDataInfo.KeyValue;
                this.OrderId = _origianlAlgorithmStdDataInfo.OrderId;
                m_Editing = false;
                // Dropping the snapshot and the log ensures a cancelled edit leaves no audit entry
                // behind.
                _origianlAlgorithmStdDataInfo = null;
                this.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared before the null check, so even the early return ends the
                // edit.
                m_Editing = false;
                // Guards against the log having been cleared since BeginEdit; in that case nothing
                // is recorded.
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete record the full row state: all six fields are logged with an
                // empty OldValue, whether or not they changed, so adding a record yields six
                // detail rows.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // ColumnType is the runtime type name, for example System.String; for
                    // WrapperType it is the enum's type name, and NewValue is the member name such
                    // as Int.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "AlgorithmGuid", ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName), ColumnType = this.AlgorithmGuid.GetType().ToString(), NewValue = this.AlgorithmGuid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "KeyName", ColumnAlias = LanguageHelper.GetValue(KeyName_DisplayName), ColumnType = this.KeyName.GetType().ToString(), NewValue = this.KeyName.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "WrapperType", ColumnAlias = LanguageHelper.GetValue(WrapperType_DisplayName), ColumnType = this.WrapperType.GetType().ToString(), NewValue = this.WrapperType.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "KeyValue", ColumnAlias = LanguageHelper.GetValue(KeyValue_DisplayName), ColumnType = this.KeyValue.GetType().ToString(), NewValue = this.KeyValue.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
                }

                // Edit logs only the fields that differ from the snapshot, compared by value; if
                // KeyValue went from "5" to "7" and nothing else changed, one row is added with
                // OldValue "5" and NewValue "7".
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlAlgorithmStdDataInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.Guid.ToString() });
                    }
                    if (_origianlAlgorithmStdDataInfo.AlgorithmGuid != this.AlgorithmGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "AlgorithmGuid", ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName), ColumnType = this.AlgorithmGuid.GetType().ToString(), NewValue = this.AlgorithmGuid.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.AlgorithmGuid.ToString() });
                    }
                    if (_origianlAlgorithmStdDataInfo.KeyName != this.KeyName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "KeyName", ColumnAlias = LanguageHelper.GetValue(KeyName_DisplayName), ColumnType = this.KeyName.GetType().ToString(), NewValue = this.KeyName.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.KeyName.ToString() });
                    }
                    if (_origianlAlgorithmStdDataInfo.WrapperType != this.WrapperType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "WrapperType", ColumnAlias = LanguageHelper.GetValue(WrapperType_DisplayName), ColumnType = this.WrapperType.GetType().ToString(), NewValue = this.WrapperType.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.WrapperType.ToString() });
                    }
                    if (_origianlAlgorithmStdDataInfo.KeyValue != this.KeyValue)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "KeyValue", ColumnAlias = LanguageHelper.GetValue(KeyValue_DisplayName), ColumnType = this.KeyValue.GetType().ToString(), NewValue = this.KeyValue.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.KeyValue.ToString() });
                    }
                    if (_origianlAlgorithmStdDataInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = this._origianlAlgorithmStdDataInfo.OrderId.ToString() });
                    }
                }

                // An empty detail list, as after an Edit that changed nothing or an operation type
                // that matches no branch, sets the log to null so no audit entry results.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    // The timestamp is local time stored as text, formatted as year-month-day and
                    // 24-hour time.
                    this.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The current Guid becomes the log's primary key, and the table name is fixed
                    // for this entity.
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbAlgorithmStdData";
                }
                // The snapshot is released once the log has been built, ending the edit.
                _origianlAlgorithmStdDataInfo = null;
            }
        }
        #endregion
    }
}
