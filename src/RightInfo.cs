/*
 * Holds one permission record (parent link, name, code, level and type) and records edits to it as
 * audit-log entries. Assigning a LanguageInfo sets Name to that object's Guid, and Name_Language
 * reads display text back through it. BeginEdit snapshots the fields and opens a LogSettingInfo as
 * propertyUpdatedLog. CancelEdit restores the snapshot and drops the log. EndEdit turns field
 * values or differences into detail rows and keeps the log only when at least one row exists;
 * m_Editing gates all three calls, so only the first BeginEdit of an edit counts.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 权限实体类，权限信息对应数据库中的tbRight表
    /// </summary>
    public class RightInfo : EntityObjectBase
    {
        //是否编辑中
        private bool m_Editing;

        //记录原始权限信息记录对象
        private RightInfo _origianlRightInfo;

        /// <summary>
        /// These are localization keys for grid captions and for log ColumnAlias.
        /// BusinessName_DisplayName has no matching property and only supplies the log header's
        /// BusinessName.
        /// </summary>
        const string ParentGuid_DisplayName = "RightInfo_ParentGuid";
        const string Name_DisplayName = "RightInfo_Name";
        const string Code_DisplayName = "RightInfo_Code";
        const string Level_DisplayName = "RightInfo_Level";
        const string Type_DisplayName = "RightInfo_Type";
        const string BusinessName_DisplayName = "RightInfo_BusinessName";

        /// <summary>
        /// Backing field for Name_LanguageInfo. BeginEdit does not copy it, CancelEdit does not
        /// restore it, and Clone shares the same reference.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RightInfo()
        {
            // Each instance gets a fresh identity.
            Guid = System.Guid.NewGuid().ToString();
            // Strings start empty rather than null, because EndEdit calls GetType and ToString on
            // each of them.
            ParentGuid = "";
            Name = "";
            Code = "";
            Level = 0;
            // Level 0 and Type None are the values an Add log records for a right whose level and
            // type were never set.
            Type = RightType.None;
        }

		/// <summary>
        /// 父节点ID
        /// </summary>
        [GridDisplay(DisplayName = ParentGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string ParentGuid { get; set; }
		/// <summary>
        /// 权限名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }
		/// <summary>
        /// 代码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }
		/// <summary>
        /// 权限级别
        /// </summary>
        [GridDisplay(DisplayName = Level_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public int Level { get; set; }
		/// <summary>
        /// 权限类型
        /// </summary>
        [GridDisplay(DisplayName = Type_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public RightType Type { get; set; }
        /// <summary>
        /// Name国际化显示
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name_Language
        {
            // Falls back to empty text when no LanguageInfo is attached. This value is neither
            // snapshotted nor logged, since EndEdit only tracks stored fields.
            get
            {
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                
                return Name_LanguageInfo.GetName();
            }
        }
        /// <summary>
        /// Attaching a LanguageInfo also rewrites Name to that object's Guid, so Name then holds a
        /// key rather than display text. Assigning null clears only the reference and leaves Name
        /// as it was.
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get { return _name_LanguageInfo; }
            set 
            { 
                _name_LanguageInfo = value;
                if (value != null)
                {
                    Name = value.Guid;
                }
            }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone shares field references with the original, including the attached
            // LanguageInfo; only Guid is regenerated.
            RightInfo entityClone = this.MemberwiseClone() as RightInfo;
            entityClone.Guid =System.Guid.NewGuid().ToString();
            return entityClone;
        }

        /// <summary>
        /// Does nothing while an edit is open, so the first snapshot and the first operation type
        /// win.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            //当前对象非编辑状态
            if (!this.m_Editing)
            {
                // Snapshot of the five tracked properties plus Guid and OrderId. CancelEdit and
                // the Edit comparison both use it.
                this._origianlRightInfo = new RightInfo()
                {
                    Guid=this.Guid,
                    ParentGuid=this.ParentGuid,
                    Name=this.Name,
                    Code=this.Code,
                    Level=this.Level,
                    Type=this.Type,
                    OrderId=this.OrderId,
};
                this.m_Editing = true;

                // A new log header with its own Guid, which its detail rows reference through
                // LogGuid. PrimaryKey records this right's Guid at edit start.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        public override void CancelEdit()
        {
            // Outside an edit this does nothing.
            if (this.m_Editing)
            {
                this.Guid =this._origianlRightInfo.Guid;
                this.ParentGuid =this._origianlRightInfo.ParentGuid;
                this.Name =this._origianlRightInfo.Name;
                this.Code =this._origianlRightInfo.Code;
                this.Level =this._origianlRightInfo.Level;
                this.Type =this._origianlRightInfo.Type;
                this.OrderId =this._origianlRightInfo.OrderId;
                this.m_Editing = false;
                this._origianlRightInfo = null;
                
                // The pending log is cleared after restoring, so a cancelled edit leaves nothing
                // to persist.
                this.propertyUpdatedLog = null;
            }
        }

        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // Edit mode ends before any early return.
                this.m_Editing = false;

                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                
                //添加，删除
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete log all seven columns with an empty OldValue. Example: Level
                    // 3 yields ColumnType System.Int32 and NewValue 3, while Type yields its enum
                    // type name and its ToString text.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ParentGuid", ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = this.ParentGuid.GetType().ToString(), NewValue = this.ParentGuid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Level", ColumnAlias = LanguageHelper.GetValue(Level_DisplayName), ColumnType = this.Level.GetType().ToString(), NewValue = this.Level.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Type", ColumnAlias = LanguageHelper.GetValue(Type_DisplayName), ColumnType = this.Type.GetType().ToString(), NewValue = this.Type.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
	}

                //修改
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // Edit logs only columns that differ from the snapshot; Level changed from 2
                    // to 5 adds one row with OldValue 2 and NewValue 5. Name is compared as the
                    // stored key, so attaching a LanguageInfo with a different Guid is logged as a
                    // Name change.
                    if (this._origianlRightInfo.Guid !=this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = this._origianlRightInfo.Guid.ToString() });
					}
                    if (this._origianlRightInfo.ParentGuid !=this.ParentGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ParentGuid", ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = this.ParentGuid.GetType().ToString(), NewValue = this.ParentGuid.ToString(), OldValue = this._origianlRightInfo.ParentGuid.ToString() });
					}
                    if (this._origianlRightInfo.Name !=this.Name)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = this._origianlRightInfo.Name.ToString() });
					}
                    if (this._origianlRightInfo.Code !=this.Code)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = this._origianlRightInfo.Code.ToString() });
					}
                    if (this._origianlRightInfo.Level !=this.Level)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Level", ColumnAlias = LanguageHelper.GetValue(Level_DisplayName), ColumnType = this.Level.GetType().ToString(), NewValue = this.Level.ToString(), OldValue = this._origianlRightInfo.Level.ToString() });
					}
                    if (this._origianlRightInfo.Type !=this.Type)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Type", ColumnAlias = LanguageHelper.GetValue(Type_DisplayName), ColumnType = this.Type.GetType().ToString(), NewValue = this.Type.ToString(), OldValue = this._origianlRightInfo.Type.ToString() });
					}
                    if (this._origianlRightInfo.OrderId !=this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = this._origianlRightInfo.OrderId.ToString() });
                    }
                }

                // Empty details mean there is nothing to record, so the log becomes null and
                // callers have nothing to persist.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                   
                 this.propertyUpdatedLog=null;
                }
                else
                {
                    // The header is completed only for a kept log. PrimaryKey is refreshed from
                    // the current Guid, and the table name marks the source table.
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbRight";
                }
                
                // The snapshot is released last because the Edit branch above reads it.
                this._origianlRightInfo = null;
            }
        }
    }
}
