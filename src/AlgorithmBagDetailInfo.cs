/*
 * Represents a record that links an AlgorithmBagGuid to a CommandGuid, with a type, a parent and
 * an execute mode, and tracks edits to it for change logging. BeginEdit snapshots the current
 * values and opens a LogSettingInfo. CancelEdit copies the snapshot back and drops the log.
 * EndEdit turns the edit into log detail entries bound for table tbAlgorithmBagDetail: the whole
 * row for add and delete, only the differences for edit. The m_Editing flag ties the three calls
 * together, so each BeginEdit pairs with one CancelEdit or EndEdit, and calls made out of that
 * order do nothing.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    public class AlgorithmBagDetailInfo : EntityObjectBase
    {
        /// <summary>
        /// Each new instance gets a fresh Guid string and empty strings rather than null. EndEdit
        /// relies on this, because it calls GetType and ToString on every string field. The enums
        /// start at Normal and Execution.
        /// </summary>
        public AlgorithmBagDetailInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.AlgorithmBagGuid = "";
            this.CommandGuid = "";
            this.AlgorithmType = AlgorithmType.Normal;
            this.ParentGuid = "";
            this.ExecuteMode = ExecuteMode.Execution;
        }

        /// <summary>
        /// These keys are resolved by LanguageHelper.GetValue into the log's column aliases. The
        /// grid attributes below use the same keys, so a column's header and its log alias come
        /// from one key.
        /// </summary>
        const string AlgorithmBagGuid_DisplayName = "AlgorithmBagDetailInfo_AlgorithmBagGuid";
        const string CommandGuid_DisplayName = "AlgorithmBagDetailInfo_CommandGuid";
        const string AlgorithmType_DisplayName = "AlgorithmBagDetailInfo_AlgorithmType";
        const string ParentGuid_DisplayName = "AlgorithmBagDetailInfo_ParentGuid";
        const string ExecuteMode_DisplayName = "AlgorithmBagDetailInfo_ExecuteMode";
        const string BusinessName_DisplayName = "AlgorithmBagDetailInfo_BusinessName";
        
        ///<summary>
        ///大器流程guid
        ///</summary>
        [GridDisplayAttribute(DisplayName =AlgorithmBagGuid_DisplayName,Order=2,Visible=true,ColumnType=GridColumnType.String)]
        public string AlgorithmBagGuid { get; set; }

        ///<summary>
        ///命令guid
        ///</summary>
        [GridDisplayAttribute(DisplayName =CommandGuid_DisplayName,Order=3,Visible=true,ColumnType=GridColumnType.String)]
        public string CommandGuid { get; set; }

        ///<summary>
        ///类型
        ///</summary>
        [GridDisplayAttribute(DisplayName =AlgorithmType_DisplayName,Order=4,Visible=true,ColumnType=GridColumnType.String)]
        public AlgorithmType AlgorithmType { get; set; }

        ///<summary>
        ///父级流程
        ///</summary>
        [GridDisplayAttribute(DisplayName =ParentGuid_DisplayName,Order=5,Visible=true,ColumnType=GridColumnType.String)]
        public string ParentGuid { get; set; }

        ///<summary>
        ///执行模型
        ///</summary>
        [GridDisplayAttribute(DisplayName =ExecuteMode_DisplayName,Order=6,Visible=true,ColumnType=GridColumnType.String)]
        public ExecuteMode ExecuteMode { get; set; }

        /// <summary>
        /// MemberwiseClone copies field by field, so reference members such as the edit snapshot
        /// and any open log are shared with the source, and the editing flag is copied as well.
        /// Only the Guid is replaced, so the copy counts as a separate record.
        /// </summary>
        public override object Clone()
        {
            AlgorithmBagDetailInfo result = this.MemberwiseClone() as AlgorithmBagDetailInfo;
            result.Guid = System.Guid.NewGuid().ToString();
            return result;
        }

        /// <summary>
        /// Snapshot taken by BeginEdit. EndEdit reads old values from it and CancelEdit restores
        /// from it. CancelEdit and the end of EndEdit set it back to null.
        /// </summary>
        AlgorithmBagDetailInfo _origianlAlgorithmBagDetailInfo;
        /// <summary>
        /// True between BeginEdit and the matching CancelEdit or EndEdit. A repeated BeginEdit
        /// therefore keeps the first snapshot and the first operation type, and a stray CancelEdit
        /// or EndEdit does nothing.
        /// </summary>
        bool m_Editing;
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot is a separate instance holding copies of the values. Building it
                // through the constructor makes a new Guid, which the initializer then overwrites
                // with this record's Guid.
                _origianlAlgorithmBagDetailInfo = new AlgorithmBagDetailInfo() { Guid = this.Guid,AlgorithmBagGuid=this.AlgorithmBagGuid,CommandGuid=this.CommandGuid,AlgorithmType=this.AlgorithmType,ParentGuid=this.ParentGuid,ExecuteMode=this.ExecuteMode,OrderId=this.OrderId, };
                m_Editing = true;
                // The operation type chosen here decides in EndEdit whether every field is logged
                // or only the fields that changed.
                this.propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,
                    PrimaryKey=this.Guid
                };
            }
        }

        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Guid is restored too, because Edit logging treats it as a field that can change.
                this.Guid = _origianlAlgorithmBagDetailInfo.Guid;
                this.AlgorithmBagGuid = _origianlAlgorithmBagDetailInfo.AlgorithmBagGuid;
                this.CommandGuid = _origianlAlgorithmBagDetailInfo.CommandGuid;
                this.AlgorithmType = _origianlAlgorithmBagDetailInfo.AlgorithmType;
                this.ParentGuid = _origianlAlgorithmBagDetailInfo.ParentGuid;
                this.ExecuteMode = _origianlAlgorithmBagDetailInfo.ExecuteMode;
                this.OrderId = _origianlAlgorithmBagDetailInfo.OrderId;
                m_Editing = false;
                _origianlAlgorithmBagDetailInfo = null;
                // Dropping the log means a cancelled edit leaves nothing for the caller to store.
                this.propertyUpdatedLog = null;
            }
        }

        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before any logging, so the edit ends even when the method
                // returns early below.
                m_Editing = false;
                if (this.propertyUpdatedLog == null)
                    return;
                // Add and Delete record the whole row with an empty OldValue, seven entries from
                // Guid to OrderId. ColumnType is the runtime type name: System.String for the
                // string fields, and the enum's full type name for AlgorithmType and ExecuteMode.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "AlgorithmBagGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmBagGuid_DisplayName), ColumnType = this.AlgorithmBagGuid.GetType().ToString(), NewValue = this.AlgorithmBagGuid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CommandGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(CommandGuid_DisplayName), ColumnType = this.CommandGuid.GetType().ToString(), NewValue = this.CommandGuid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "AlgorithmType", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmType_DisplayName), ColumnType = this.AlgorithmType.GetType().ToString(), NewValue = this.AlgorithmType.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ParentGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = this.ParentGuid.GetType().ToString(), NewValue = this.ParentGuid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ExecuteMode", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(ExecuteMode_DisplayName), ColumnType = this.ExecuteMode.GetType().ToString(), NewValue = this.ExecuteMode.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
                }
                // Edit records only the fields whose value differs from the snapshot, with both
                // old and new values. String != compares contents, so changing CommandGuid from
                // "a" to "b" and back to "a" adds no entry. Any other operation type adds nothing
                // in either branch.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {

                    if (_origianlAlgorithmBagDetailInfo.Guid != this.Guid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.Guid.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.AlgorithmBagGuid != this.AlgorithmBagGuid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "AlgorithmBagGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmBagGuid_DisplayName), ColumnType = this.AlgorithmBagGuid.GetType().ToString(), NewValue = this.AlgorithmBagGuid.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.AlgorithmBagGuid.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.CommandGuid != this.CommandGuid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CommandGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(CommandGuid_DisplayName), ColumnType = this.CommandGuid.GetType().ToString(), NewValue = this.CommandGuid.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.CommandGuid.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.AlgorithmType != this.AlgorithmType)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "AlgorithmType", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmType_DisplayName), ColumnType = this.AlgorithmType.GetType().ToString(), NewValue = this.AlgorithmType.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.AlgorithmType.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.ParentGuid != this.ParentGuid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ParentGuid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = this.ParentGuid.GetType().ToString(), NewValue = this.ParentGuid.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.ParentGuid.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.ExecuteMode != this.ExecuteMode)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ExecuteMode", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(ExecuteMode_DisplayName), ColumnType = this.ExecuteMode.GetType().ToString(), NewValue = this.ExecuteMode.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.ExecuteMode.ToString() });
                    if (_origianlAlgorithmBagDetailInfo.OrderId != this.OrderId)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = _origianlAlgorithmBagDetailInfo.OrderId.ToString() });
                }
                // A log with no entries, such as an Edit that changed nothing, is set to null, so
                // the caller finds no record instead of an empty one.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                    this.propertyUpdatedLog = null;
                else
                {
                    // These header fields are filled only for a log that is kept. The date is
                    // local time, written as text to the second. PrimaryKey is set again so it
                    // matches the Guid as it stands after the edit.
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbAlgorithmBagDetail";
                }
                // The snapshot is released once its values have been compared.
                _origianlAlgorithmBagDetailInfo = null;
            }
        }
    }
}
