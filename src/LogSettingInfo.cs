/*
 * Holds one audit-log header row with a list of per-column detail rows, and applies the same
 * edit-tracking steps to itself. BeginEdit snapshots the current field values and opens a new
 * LogSettingInfo as propertyUpdatedLog. CancelEdit copies the snapshot back and drops that log.
 * EndEdit writes field values or differences into detail rows of that log, then either discards
 * the log when no rows were produced or stamps it with table name, key and time. The calls must
 * come as BeginEdit followed by one of CancelEdit or EndEdit, because m_Editing gates all three.
 */
using System;
using System.Collections.Generic;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 日志设置实体类，日志设置信息对应数据库中的tbLogSetting表
    /// </summary>
    [Serializable]
    public class LogSettingInfo : EntityObjectBase
    {
        //是否编辑中
        private bool m_Editing;

        //记录原始日志设置信息记录对象
        private LogSettingInfo _origianlLogSettingInfo;

        /// <summary>
        /// These keys go to LanguageHelper.GetValue to get localized column captions. The same keys
        /// name the grid columns through GridDisplay, so renaming one changes both the grid header
        /// and the ColumnAlias written into log details.
        /// </summary>
        const string SourceScope_DisplayName = "LogSettingInfo_SourceScope";
        const string TableName_DisplayName = "LogSettingInfo_TableName";
        const string PrimaryKey_DisplayName = "LogSettingInfo_PrimaryKey";
        const string BusinessName_DisplayName = "LogSettingInfo_BusinessName";
        const string OperationType_DisplayName = "LogSettingInfo_OperationType";
        const string CreateUser_DisplayName = "LogSettingInfo_CreateUser";
        const string CreateDate_DisplayName = "LogSettingInfo_CreateDate";

        /// <summary>
        /// 构造函数
        /// </summary>
        public LogSettingInfo()
        {
            // Each new instance gets a fresh GUID string. Log headers are themselves
            // LogSettingInfo objects, so this is also the value EndEdit copies into LogGuid of
            // every detail row.
            Guid = System.Guid.NewGuid().ToString();
            // Enum fields start at their zero value and strings at empty text, because EndEdit
            // calls GetType and ToString on every field without a null check. String properties
            // must stay non-null until EndEdit for the same reason.
            SourceScope = (SourceScope)0;
            TableName = "";
            PrimaryKey = "";
            BusinessName = "";
            OperationType = (OperationType)0;
            CreateUser = "";
            // This uses the current culture's default date format, unlike EndEdit, which stamps
            // log headers with the yyyy-MM-dd HH:mm:ss pattern.
            CreateDate = System.DateTime.Now.ToString();
            // EndEdit appends detail rows here when this object serves as a change log.
            DetailList = new List<LogSettingDetailInfo>();
        }

		/// <summary>
        /// 信息来源
        /// </summary>
        [GridDisplay(DisplayName = SourceScope_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public SourceScope SourceScope { get; set; }
		/// <summary>
        /// 来源表名
        /// </summary>
        [GridDisplay(DisplayName = TableName_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string TableName { get; set; }
		/// <summary>
        /// 主键值
        /// </summary>
        [GridDisplay(DisplayName = PrimaryKey_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string PrimaryKey { get; set; }
		/// <summary>
        /// 业务名称
        /// </summary>
        [GridDisplay(DisplayName = BusinessName_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string BusinessName { get; set; }
		/// <summary>
        /// 记录的操作类型
        /// </summary>
        [GridDisplay(DisplayName = OperationType_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public OperationType OperationType { get; set; }
		/// <summary>
        /// 创建人
        /// </summary>
        [GridDisplay(DisplayName = CreateUser_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string CreateUser { get; set; }
		/// <summary>
        /// 创建时间
        /// </summary>
        [GridDisplay(DisplayName = CreateDate_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.Text)]
        public string CreateDate { get; set; }
 
        /// <summary>
        /// These are the per-column change rows belonging to this header. They have no GridDisplay
        /// attribute, so they do not appear in the grid, and they are not part of the BeginEdit
        /// snapshot or the CancelEdit restore.
        /// </summary>
        public List<LogSettingDetailInfo> DetailList { get; set; }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies field references, so the clone shares this DetailList
            // instance with the original; rows added through one show up in the other.
            LogSettingInfo entityClone = this.MemberwiseClone() as LogSettingInfo;
            // Only the identity is renewed, so the clone can be stored as a separate record while
            // every other value matches.
            entityClone.Guid =System.Guid.NewGuid().ToString();
            return entityClone;
        }

        /// <summary>
        /// Does nothing while an edit is already open, so a second BeginEdit keeps the first
        /// snapshot and the first operation type.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            //当前对象非编辑状态
            if (!this.m_Editing)
            {
                // Snapshot of every tracked field, OrderId included. EndEdit compares against it
                // for Edit, and CancelEdit restores from it.
                this._origianlLogSettingInfo = new LogSettingInfo()
                {
                    Guid=this.Guid,
                    SourceScope=this.SourceScope,
                    TableName=this.TableName,
                    PrimaryKey=this.PrimaryKey,
                    BusinessName=this.BusinessName,
                    OperationType=this.OperationType,
                    CreateUser=this.CreateUser,
                    CreateDate=this.CreateDate,
                    OrderId=this.OrderId,
};
                this.m_Editing = true;

                // The pending log records the operation and this entity's Guid at edit start. Its
                // own newly generated Guid becomes the LogGuid of its detail rows.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        public override void CancelEdit()
        {
            // Ignored outside an edit, so calling CancelEdit twice, or without BeginEdit, changes
            // nothing.
            if (this.m_Editing)
            {
                // Guid is restored too, since EndEdit treats a changed Guid as a change to log.
                this.Guid =this._origianlLogSettingInfo.Guid;
                this.SourceScope =this._origianlLogSettingInfo.SourceScope;
                this.TableName =this._origianlLogSettingInfo.TableName;
                this.PrimaryKey =this._origianlLogSettingInfo.PrimaryKey;
                this.BusinessName =this._origianlLogSettingInfo.BusinessName;
                this.OperationType =this._origianlLogSettingInfo.OperationType;
                this.CreateUser =this._origianlLogSettingInfo.CreateUser;
                this.CreateDate =this._origianlLogSettingInfo.CreateDate;
                this.OrderId =this._origianlLogSettingInfo.OrderId;
                this.m_Editing = false;
                // Dropping both the snapshot and the pending log leaves nothing from the cancelled
                // edit to be saved.
                this._origianlLogSettingInfo = null;
                
                this.propertyUpdatedLog = null;
            }
        }

        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // Edit mode ends first, so the object leaves it even on the early return below.
                this.m_Editing = false;

                // With no pending log there is nothing to fill, so the method stops here.
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                
                //添加，删除
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // For Add and Delete, every tracked field is written with an empty OldValue,
                    // giving nine rows: Guid, the seven properties and OrderId. ColumnType is the
                    // runtime type name, for example System.String for TableName. NewValue is the
                    // ToString text, so an enum holding a defined member is written as that
                    // member's name.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "SourceScope", ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName), ColumnType = this.SourceScope.GetType().ToString(), NewValue = this.SourceScope.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "TableName", ColumnAlias = LanguageHelper.GetValue(TableName_DisplayName), ColumnType = this.TableName.GetType().ToString(), NewValue = this.TableName.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "PrimaryKey", ColumnAlias = LanguageHelper.GetValue(PrimaryKey_DisplayName), ColumnType = this.PrimaryKey.GetType().ToString(), NewValue = this.PrimaryKey.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "BusinessName", ColumnAlias = LanguageHelper.GetValue(BusinessName_DisplayName), ColumnType = this.BusinessName.GetType().ToString(), NewValue = this.BusinessName.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OperationType", ColumnAlias = LanguageHelper.GetValue(OperationType_DisplayName), ColumnType = this.OperationType.GetType().ToString(), NewValue = this.OperationType.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CreateUser", ColumnAlias = LanguageHelper.GetValue(CreateUser_DisplayName), ColumnType = this.CreateUser.GetType().ToString(), NewValue = this.CreateUser.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CreateDate", ColumnAlias = LanguageHelper.GetValue(CreateDate_DisplayName), ColumnType = this.CreateDate.GetType().ToString(), NewValue = this.CreateDate.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
	}

                //修改
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // For Edit, only fields that differ from the snapshot produce a row. Strings
                    // are compared by value through the string != operator. Example: if TableName
                    // changed from A to B and nothing else changed, this yields one row with
                    // OldValue A and NewValue B, and the log is kept.
                    if (this._origianlLogSettingInfo.Guid !=this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = this._origianlLogSettingInfo.Guid.ToString() });
					}
                    if (this._origianlLogSettingInfo.SourceScope !=this.SourceScope)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "SourceScope", ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName), ColumnType = this.SourceScope.GetType().ToString(), NewValue = this.SourceScope.ToString(), OldValue = this._origianlLogSettingInfo.SourceScope.ToString() });
					}
                    if (this._origianlLogSettingInfo.TableName !=this.TableName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "TableName", ColumnAlias = LanguageHelper.GetValue(TableName_DisplayName), ColumnType = this.TableName.GetType().ToString(), NewValue = this.TableName.ToString(), OldValue = this._origianlLogSettingInfo.TableName.ToString() });
					}
                    if (this._origianlLogSettingInfo.PrimaryKey !=this.PrimaryKey)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "PrimaryKey", ColumnAlias = LanguageHelper.GetValue(PrimaryKey_DisplayName), ColumnType = this.PrimaryKey.GetType().ToString(), NewValue = this.PrimaryKey.ToString(), OldValue = this._origianlLogSettingInfo.PrimaryKey.ToString() });
					}
                    if (this._origianlLogSettingInfo.BusinessName !=this.BusinessName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "BusinessName", ColumnAlias = LanguageHelper.GetValue(BusinessName_DisplayName), ColumnType = this.BusinessName.GetType().ToString(), NewValue = this.BusinessName.ToString(), OldValue = this._origianlLogSettingInfo.BusinessName.ToString() });
					}
                    if (this._origianlLogSettingInfo.OperationType !=this.OperationType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OperationType", ColumnAlias = LanguageHelper.GetValue(OperationType_DisplayName), ColumnType = this.OperationType.GetType().ToString(), NewValue = this.OperationType.ToString(), OldValue = this._origianlLogSettingInfo.OperationType.ToString() });
					}
                    if (this._origianlLogSettingInfo.CreateUser !=this.CreateUser)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CreateUser", ColumnAlias = LanguageHelper.GetValue(CreateUser_DisplayName), ColumnType = this.CreateUser.GetType().ToString(), NewValue = this.CreateUser.ToString(), OldValue = this._origianlLogSettingInfo.CreateUser.ToString() });
					}
                    if (this._origianlLogSettingInfo.CreateDate !=this.CreateDate)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "CreateDate", ColumnAlias = LanguageHelper.GetValue(CreateDate_DisplayName), ColumnType = this.CreateDate.GetType().ToString(), NewValue = this.CreateDate.ToString(), OldValue = this._origianlLogSettingInfo.CreateDate.ToString() });
					}
                    if (this._origianlLogSettingInfo.OrderId !=this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = this._origianlLogSettingInfo.OrderId.ToString() });
                    }
                }

                // No rows here means either nothing changed during an Edit, or the operation type
                // was none of Add, Delete or Edit. The log is then set to null so callers find
                // nothing to persist.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                   
                 this.propertyUpdatedLog=null;
                }
                else
                {
                    // The header is finished only when it has details. BusinessName gets the
                    // localized caption for this entity and CreateDate a fixed-pattern timestamp.
                    // PrimaryKey is reset to the current Guid, which differs from the one captured
                    // in BeginEdit if Guid was edited.
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    // This table name is written into the log as the source of the change.
                    this.propertyUpdatedLog.TableName = "tbLogSetting";
                }
                
                // The snapshot is released only after the comparisons above, because the Edit
                // branch reads it.
                this._origianlLogSettingInfo = null;
            }
        }

    }
}
