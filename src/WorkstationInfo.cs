/*
 * Holds one workstation record (code, type, name, IP, port, description, enabled flag) with grid
 * display metadata, and runs the same begin/cancel/end edit transaction used for field-level
 * change logging. BeginEdit copies eight fields into a private snapshot and opens a log.
 * CancelEdit restores those fields, and EndEdit builds log rows from the differences and stamps
 * the log for table "tbWorkstation". Calls must go BeginEdit, then one of CancelEdit or EndEdit,
 * with m_Editing guarding each step.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    #region JALRERIX.Entity.WorkstationInfo

    /// <summary>
    /// Guid, OrderId, propertyUpdatedLog and the Guid_DisplayName key are used here but not
    /// declared here, so they come from EntityObjectBase.
    /// </summary>
    public class WorkstationInfo : EntityObjectBase
    {
        /// <summary>
        /// 状态变更标记
        /// </summary>
        private bool m_Editing = false;

        /// <summary>
        /// 编辑前的对象
        /// </summary>
        private WorkstationInfo _origianlWorkstationInfo;

        /// <summary>
        /// Resource keys resolved by LanguageHelper.GetValue in EndEdit for each log row's
        /// ColumnAlias. They match the DisplayName strings in the GridDisplay attributes below.
        /// </summary>
        private const string Code_DisplayName = "WorkstationInfo_Code";
        private const string Name_DisplayName = "WorkstationInfo_Name";
        private const string IP_DisplayName = "WorkstationInfo_IP";
        private const string Port_DisplayName = "WorkstationInfo_Port";
        private const string Describe_DisplayName = "WorkstationInfo_Describe";
        private const string IsEnabled_DisplayName = "WorkstationInfo_IsEnabled";
        private const string WorkstationType_DisplayName = "WorkstationInfo_WorkstationType";
        private const string BusinessName_DisplayName = "WorkstationInfo_BusinessName";

        /// <summary>
        /// A new workstation gets a fresh GUID, empty strings, port 0, disabled state and the
        /// Normal type. Because the strings are non-null, the ToString calls in EndEdit work on a
        /// fresh object.
        /// </summary>
        public WorkstationInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.Code = "";
            this.Name = "";
            this.IP = "";
            this.Port = 0;
            this.Describe = "";
            this.IsEnabled = false;
            this.WorkstationType = JALRERIX.Entity.WorkstationType.Normal;
        }

        [GridDisplay(DisplayName = "WorkstationInfo_Code", Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public string Code { get; set; }

        
        /// <summary>
        /// WorkstationType is declared after Code but carries grid Order 2, so the grid shows it
        /// second, ahead of Name.
        /// </summary>
        [GridDisplay(DisplayName = "WorkstationInfo_WorkstationType", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public WorkstationType WorkstationType { get; set; }
        [GridDisplay(DisplayName = "WorkstationInfo_Name", Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public string Name { get; set; }
        [GridDisplay(DisplayName = "WorkstationInfo_IP", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public string IP { get; set; }
        [GridDisplay(DisplayName = "WorkstationInfo_Port", Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public int Port { get; set; }
        [GridDisplay(DisplayName = "WorkstationInfo_Describe", Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public string Describe { get; set; }
        [GridDisplay(DisplayName = "WorkstationInfo_IsEnabled", Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Display text from the attached language info, or "" when none is attached.
        /// </summary>
        [GridDisplayAttribute(DisplayName = "WorkstationInfo_Name", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public string Name_Language
        {
            get
            {
                if (Name_LanguageInfo != null)
                    return Name_LanguageInfo.GetName();
                return "";
            }
        }

        private LanguageInfo _name_LanguageInfo;

        /// <summary>
        /// Attaching language info overwrites Name with the info's Guid. Attaching null clears the
        /// info but leaves Name as it was.
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get
            {
                return _name_LanguageInfo;
            }
            set
            {
                _name_LanguageInfo = value;
                if (value != null)
                    this.Name = value.Guid;
            }
        }

        /// <summary>
        /// Shallow copy that shares reference fields, such as the language info and log, with the
        /// source. It gets a new Guid so it is a separate record.
        /// </summary>
        public override object Clone()
        {
            WorkstationInfo aObj = this.MemberwiseClone() as WorkstationInfo;
            aObj.Guid = System.Guid.NewGuid().ToString();
            return aObj;
        }

        /// <summary>
        /// Snapshots only the eight fields assigned below. OrderId and the language info are not
        /// among them, so CancelEdit cannot restore them and EndEdit cannot log them. The call does
        /// nothing while an edit is already open.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // Built through the public constructor, whose generated GUID is immediately
                // replaced by this record's Guid.
                _origianlWorkstationInfo = new WorkstationInfo();
                _origianlWorkstationInfo.Guid = this.Guid;
                _origianlWorkstationInfo.WorkstationType = this.WorkstationType;
                _origianlWorkstationInfo.Code = this.Code;
                _origianlWorkstationInfo.Name = this.Name;
                _origianlWorkstationInfo.IP = this.IP;
                _origianlWorkstationInfo.Port = this.Port;
                _origianlWorkstationInfo.Describe = this.Describe;
                _origianlWorkstationInfo.IsEnabled = this.IsEnabled;

                m_Editing = true;

                // The new log gets no PrimaryKey here; EndEdit assigns it from the current Guid
                // only when rows were written.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType};
            }
        }

        /// <summary>
        /// Restores the eight snapshotted fields, closes the edit and discards both snapshot and
        /// log, so a following EndEdit does nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                //撤销保存时的备份
                this.Guid = _origianlWorkstationInfo.Guid;
                this.WorkstationType = _origianlWorkstationInfo.WorkstationType;
                this.Code = _origianlWorkstationInfo.Code;
                this.Name = _origianlWorkstationInfo.Name;
                this.IP = _origianlWorkstationInfo.IP;
                this.Port = _origianlWorkstationInfo.Port;
                this.Describe = _origianlWorkstationInfo.Describe;
                this.IsEnabled = _origianlWorkstationInfo.IsEnabled;

                m_Editing = false;

                _origianlWorkstationInfo = null;

                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Builds log rows from the open edit and keeps the log only if at least one row was added.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Cleared before the null check, so the edit is closed even without a log.
                m_Editing = false;

                if (this.propertyUpdatedLog == null)
                    return;

                //日志
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete write eight rows with OldValue "", ordered Guid, Code, Name,
                    // IP, Port, Describe, IsEnabled, WorkstationType, which differs from the grid
                    // column order. Port's ColumnType is "System.Int32" and IsEnabled's is
                    // "System.Boolean".
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid=this.propertyUpdatedLog.Guid, ColumnName = "Guid",ColumnAlias=LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IP", ColumnAlias = LanguageHelper.GetValue(IP_DisplayName), ColumnType = this.IP.GetType().ToString(), NewValue = this.IP.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Port", ColumnAlias = LanguageHelper.GetValue(Port_DisplayName), ColumnType = this.Port.GetType().ToString(), NewValue = this.Port.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Describe", ColumnAlias = LanguageHelper.GetValue(Describe_DisplayName), ColumnType = this.Describe.GetType().ToString(), NewValue = this.Describe.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = this.IsEnabled.GetType().ToString(), NewValue = this.IsEnabled.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "WorkstationType", ColumnAlias = LanguageHelper.GetValue(WorkstationType_DisplayName), ColumnType = this.WorkstationType.GetType().ToString(), NewValue = this.WorkstationType.ToString(), OldValue = "" });
                }

                // Edit writes one row per field that differs from the snapshot. Example: Port
                // changed from 0 to 8080 with nothing else touched gives a single row with
                // OldValue "0" and NewValue "8080".
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlWorkstationInfo.Guid != this.Guid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = _origianlWorkstationInfo.Guid.ToString() });
                    if (_origianlWorkstationInfo.Code != this.Code)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = _origianlWorkstationInfo.Code.ToString() });
                    if (_origianlWorkstationInfo.Name != this.Name)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = _origianlWorkstationInfo.Name.ToString() });
                    if (_origianlWorkstationInfo.IP != this.IP)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IP", ColumnAlias = LanguageHelper.GetValue(IP_DisplayName), ColumnType = this.IP.GetType().ToString(), NewValue = this.IP.ToString(), OldValue = _origianlWorkstationInfo.IP.ToString() });
                    if (_origianlWorkstationInfo.Port != this.Port)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Port", ColumnAlias = LanguageHelper.GetValue(Port_DisplayName), ColumnType = this.Port.GetType().ToString(), NewValue = this.Port.ToString(), OldValue = _origianlWorkstationInfo.Port.ToString() });
                    if (_origianlWorkstationInfo.Describe != this.Describe)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Describe", ColumnAlias = LanguageHelper.GetValue(Describe_DisplayName), ColumnType = this.Describe.GetType().ToString(), NewValue = this.Describe.ToString(), OldValue = _origianlWorkstationInfo.Describe.ToString() });
                    if (_origianlWorkstationInfo.IsEnabled != this.IsEnabled)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = this.IsEnabled.GetType().ToString(), NewValue = this.IsEnabled.ToString(), OldValue = _origianlWorkstationInfo.IsEnabled.ToString() });
                    if (_origianlWorkstationInfo.WorkstationType != this.WorkstationType)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "WorkstationType", ColumnAlias = LanguageHelper.GetValue(WorkstationType_DisplayName), ColumnType = this.WorkstationType.GetType().ToString(), NewValue = this.WorkstationType.ToString(), OldValue = _origianlWorkstationInfo.WorkstationType.ToString() });
                }

                // No rows means the log is set to null, so an Edit with no changes, or an
                // operation type other than Add, Delete or Edit, leaves nothing to save.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                    this.propertyUpdatedLog = null;
                else
                {
                    // Stamps a kept log with localized business name, local time in 24-hour
                    // "yyyy-MM-dd HH:mm:ss" form, the current Guid as key and the fixed table
                    // name.
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbWorkstation";
                }

                // Dropping the snapshot ends the transaction; the next edit needs a fresh
                // BeginEdit.
                _origianlWorkstationInfo = null;
            }
        }
    }

    #endregion//JALRERIX.Entity.WorkstationInfo
}
