/*
 * Holds one variable-definition record with grid display metadata, and runs an edit transaction
 * that turns its changes into a field-level change log. BeginEdit snapshots every field into a
 * private copy and opens a log for the given operation type. CancelEdit copies the snapshot back,
 * and EndEdit compares snapshot and current values to build log detail rows. The m_Editing flag
 * ties the three together: calls must go BeginEdit, then exactly one of CancelEdit or EndEdit.
 * BeginEdit does nothing while an edit is open, and the other two do nothing when none is open.
 */
using JALRERIX.Infrastructure;

using JALRERIX.Infrastructure.WrapperDef;
using System;


namespace JALRERIX.Entity
{
    #region JALRERIX.Entity.VariantDefineInfo

    /// <summary>
    /// Guid, OrderId, propertyUpdatedLog and the Guid_DisplayName and OrderId_DisplayName keys are
    /// used here but not declared here, so they come from EntityObjectBase.
    /// </summary>
    public class VariantDefineInfo : EntityObjectBase
    {
        /// <summary>
        /// 状态变更标记
        /// </summary>
        private bool m_Editing = false;

        /// <summary>
        /// 编辑前的对象
        /// </summary>
        private VariantDefineInfo _origianlVariantDefineInfo;

        /// <summary>
        /// Resource keys that EndEdit passes to LanguageHelper.GetValue to give each log row its
        /// localized ColumnAlias. They match the DisplayName strings in the GridDisplay attributes
        /// below.
        /// </summary>
        private const string SourceScope_DisplayName = "VariantDefineInfo_SourceScope";
        private const string Code_DisplayName = "VariantDefineInfo_Code";
        private const string Name_DisplayName = "VariantDefineInfo_Name";
        private const string IsPreinstall_DisplayName = "VariantDefineInfo_IsPreinstall";
        private const string WrapperType_DisplayName = "VariantDefineInfo_WrapperType";
        private const string Value_DisplayName = "VariantDefineInfo_Value";
        private const string IsInitWhenReset_DisplayName = "VariantDefineInfo_IsInitWhenReset";
        private const string IsSaveWhenUpdate_DisplayName = "VariantDefineInfo_IsSaveWhenUpdate";
        private const string IsResetWhenProcess_DisplayName = "VariantDefineInfo_IsResetWhenProcess";
        private const string ElementsNum_DisplayName = "VariantDefineInfo_ElementsNum";
        /// <summary>
        /// Key for the localized BusinessName stamped onto a non-empty log at the end of EndEdit.
        /// </summary>
        private const string BusinessName_DisplayName = "VariantDefineInfo_BusinessName";

        /// <summary>
        /// Every new instance gets a fresh GUID string and non-null strings, so the ToString calls
        /// in EndEdit work on a fresh object unless a caller later assigns null.
        /// </summary>
        public VariantDefineInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.SourceScope = SourceScope.GlobalLimit;
            this.Code = "";
            this.Name = "";
            this.IsPreinstall = false;
            this.WrapperType = JALRERIX.Infrastructure.WrapperDef.WrapperType.BooleanType;
            this.Value = "";
            this.IsInitWhenReset = false;
            this.IsSaveWhenUpdate = false;
            this.IsResetWhenProcess = false;
            this.ElementsNum = 0;
        }

        /// <summary>
        /// Order values run from 2 to 11 across these ten properties and set their column positions
        /// in the grid.
        /// </summary>
        [GridDisplay(DisplayName = "VariantDefineInfo_SourceScope", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public SourceScope SourceScope { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_Code", Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public string Code { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_Name", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public string Name { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_IsPreinstall", Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsPreinstall { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_WrapperType", Order = 6, Visible = true, ColumnType = GridColumnType.String)] public WrapperType WrapperType { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_Value", Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public string Value { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_IsInitWhenReset", Order = 8, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsInitWhenReset { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_IsSaveWhenUpdate", Order = 9, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsSaveWhenUpdate { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_IsResetWhenProcess", Order = 10, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsResetWhenProcess { get; set; }
        [GridDisplay(DisplayName = "VariantDefineInfo_ElementsNum", Order = 11, Visible = true, ColumnType = GridColumnType.String)]
        public int ElementsNum { get; set; }
        /// <summary>
        /// Reports whether the value field should be locked. Two codes stay editable whatever
        /// IsPreinstall says, and every other record is locked exactly when it is preinstalled.
        /// </summary>
        public bool IsValueDisabled
        {
            get
            {
                // Example: Code "MaxProcessNum" with IsPreinstall true gives false (editable).
                // Code "Other" with IsPreinstall true gives true, and with IsPreinstall false
                // gives false. The match is exact and case-sensitive.
                switch (this.Code)
                {
                    case "ProcessParallel":
                    case "MaxProcessNum":
                        return false;
                    default:
                        return this.IsPreinstall;
                }
            }
        }

        /// <summary>
        /// Read-only display text taken from the attached language info. It yields "" when none is
        /// attached, so the grid never receives null here.
        /// </summary>
        [GridDisplayAttribute(DisplayName = "VariantDefineInfo_Name", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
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
        /// Attaching language info also overwrites Name with that info's Guid, so Name stores a
        /// reference key rather than readable text.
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
                // Assigning null clears the stored info but leaves Name unchanged, so Name can
                // still hold the Guid of the info that was detached.
                if (value != null)
                    this.Name = value.Guid;
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares reference fields such as the attached
        /// language info and the current log object. Only Guid is replaced.
        /// </summary>
        public override object Clone()
        {
            VariantDefineInfo aObj = this.MemberwiseClone() as VariantDefineInfo;
            // A new GUID makes the copy a distinct record rather than a second handle on the same
            // key.
            aObj.Guid = System.Guid.NewGuid().ToString();
            return aObj;
        }

        /// <summary>
        /// Starts an edit only when none is open, so a nested call keeps the first snapshot and the
        /// first operation type.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                
                // The snapshot goes through the public constructor, which first generates its own
                // GUID; the initializer then overwrites it with this record's Guid. OrderId is
                // included so CancelEdit and EndEdit cover it too.
                _origianlVariantDefineInfo = new VariantDefineInfo()
                {
                    Guid = Guid,
                    SourceScope =SourceScope,
                    Code =Code,
                    Name =Name,
                    IsPreinstall =IsPreinstall,
                    WrapperType =WrapperType,
                    Value =Value,
                    IsInitWhenReset =IsInitWhenReset,
                    IsSaveWhenUpdate =IsSaveWhenUpdate,
                    IsResetWhenProcess =IsResetWhenProcess,
                    ElementsNum =ElementsNum,
                    OrderId=this.OrderId
                };

                m_Editing = true;

                // Each edit starts from a new log keyed by the current Guid. EndEdit fills its
                // detail rows and rewrites PrimaryKey in case Guid changed during the edit.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = Guid };
            }
        }

        /// <summary>
        /// Rolls every snapshotted field, Guid and OrderId included, back to its value at BeginEdit
        /// time. Changes to Name_LanguageInfo are not rolled back, since that field is not in the
        /// snapshot.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                //撤销保存时的备份
                Guid =_origianlVariantDefineInfo.Guid;
                SourceScope = _origianlVariantDefineInfo.SourceScope;
                Code =_origianlVariantDefineInfo.Code;
                Name =_origianlVariantDefineInfo.Name;
                IsPreinstall =_origianlVariantDefineInfo.IsPreinstall;
                WrapperType =_origianlVariantDefineInfo.WrapperType;
                Value =_origianlVariantDefineInfo.Value;
                IsInitWhenReset =_origianlVariantDefineInfo.IsInitWhenReset;
                IsSaveWhenUpdate =_origianlVariantDefineInfo.IsSaveWhenUpdate;
                IsResetWhenProcess =_origianlVariantDefineInfo.IsResetWhenProcess;
                ElementsNum =_origianlVariantDefineInfo.ElementsNum;
                 OrderId =_origianlVariantDefineInfo.OrderId;
                
                // Closing the edit, dropping the snapshot and discarding the log together mean a
                // later EndEdit does nothing and a later BeginEdit starts clean.
                m_Editing = false;

                _origianlVariantDefineInfo = null;

                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Turns the open edit into log detail rows. Add and Delete record the whole record; Edit
        /// records only changed fields. Any other operation type adds no rows, so the log is
        /// discarded.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before the null check, so the edit is closed even when there
                // is no log to fill.
                m_Editing = false;

                if (this.propertyUpdatedLog == null)
                    return;

                //日志
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete each write twelve rows, one per field from Guid to OrderId,
                    // with OldValue "". ColumnType is the runtime type name, for example
                    // "System.String" for Code, "System.Boolean" for IsPreinstall and
                    // "System.Int32" for ElementsNum.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid=this.propertyUpdatedLog.Guid, ColumnName = "Guid",ColumnAlias=LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "SourceScope", ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName), ColumnType = this.SourceScope.GetType().ToString(), NewValue = this.SourceScope.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsPreinstall", ColumnAlias = LanguageHelper.GetValue(IsPreinstall_DisplayName), ColumnType = this.IsPreinstall.GetType().ToString(), NewValue = this.IsPreinstall.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "WrapperType", ColumnAlias = LanguageHelper.GetValue(WrapperType_DisplayName), ColumnType = this.WrapperType.GetType().ToString(), NewValue = this.WrapperType.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Value", ColumnAlias = LanguageHelper.GetValue(Value_DisplayName), ColumnType = this.Value.GetType().ToString(), NewValue = this.Value.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsInitWhenReset", ColumnAlias = LanguageHelper.GetValue(IsInitWhenReset_DisplayName), ColumnType = this.IsInitWhenReset.GetType().ToString(), NewValue = this.IsInitWhenReset.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsSaveWhenUpdate", ColumnAlias = LanguageHelper.GetValue(IsSaveWhenUpdate_DisplayName), ColumnType = this.IsSaveWhenUpdate.GetType().ToString(), NewValue = this.IsSaveWhenUpdate.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsResetWhenProcess", ColumnAlias = LanguageHelper.GetValue(IsResetWhenProcess_DisplayName), ColumnType = this.IsResetWhenProcess.GetType().ToString(), NewValue = this.IsResetWhenProcess.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ElementsNum", ColumnAlias = LanguageHelper.GetValue(ElementsNum_DisplayName), ColumnType = this.ElementsNum.GetType().ToString(), NewValue = this.ElementsNum.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
                    
                }

                // Edit compares each field with the snapshot and writes a row only where they
                // differ. Example: Value changed from "" to "5" with nothing else touched gives
                // exactly one row: ColumnName "Value", OldValue "", NewValue "5".
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // String fields use C# string inequality, which compares content ordinally, so
                    // "abc" to "ABC" counts as a change.
                    if (_origianlVariantDefineInfo.Guid != Guid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = _origianlVariantDefineInfo.Guid.ToString() });
                    if (_origianlVariantDefineInfo.SourceScope !=SourceScope)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "SourceScope", ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName), ColumnType = this.SourceScope.GetType().ToString(), NewValue = this.SourceScope.ToString(), OldValue = _origianlVariantDefineInfo.SourceScope.ToString() });
                    if (_origianlVariantDefineInfo.Code !=Code)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = _origianlVariantDefineInfo.Code.ToString() });
                    if (_origianlVariantDefineInfo.Name !=Name)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = _origianlVariantDefineInfo.Name.ToString() });
                    if (_origianlVariantDefineInfo.IsPreinstall !=IsPreinstall)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsPreinstall", ColumnAlias = LanguageHelper.GetValue(IsPreinstall_DisplayName), ColumnType = this.IsPreinstall.GetType().ToString(), NewValue = this.IsPreinstall.ToString(), OldValue = _origianlVariantDefineInfo.IsPreinstall.ToString() });
                    if (_origianlVariantDefineInfo.WrapperType !=WrapperType)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "WrapperType", ColumnAlias = LanguageHelper.GetValue(WrapperType_DisplayName), ColumnType = this.WrapperType.GetType().ToString(), NewValue = this.WrapperType.ToString(), OldValue = _origianlVariantDefineInfo.WrapperType.ToString() });
                    if (_origianlVariantDefineInfo.Value !=Value)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Value", ColumnAlias = LanguageHelper.GetValue(Value_DisplayName), ColumnType = this.Value.GetType().ToString(), NewValue = this.Value.ToString(), OldValue = _origianlVariantDefineInfo.Value.ToString() });
                    if (_origianlVariantDefineInfo.IsInitWhenReset !=IsInitWhenReset)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsInitWhenReset", ColumnAlias = LanguageHelper.GetValue(IsInitWhenReset_DisplayName), ColumnType = this.IsInitWhenReset.GetType().ToString(), NewValue = this.IsInitWhenReset.ToString(), OldValue = _origianlVariantDefineInfo.IsInitWhenReset.ToString() });
                    if (_origianlVariantDefineInfo.IsSaveWhenUpdate !=IsSaveWhenUpdate)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsSaveWhenUpdate", ColumnAlias = LanguageHelper.GetValue(IsSaveWhenUpdate_DisplayName), ColumnType = this.IsSaveWhenUpdate.GetType().ToString(), NewValue = this.IsSaveWhenUpdate.ToString(), OldValue = _origianlVariantDefineInfo.IsSaveWhenUpdate.ToString() });
                    if (_origianlVariantDefineInfo.IsResetWhenProcess !=IsResetWhenProcess)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsResetWhenProcess", ColumnAlias = LanguageHelper.GetValue(IsResetWhenProcess_DisplayName), ColumnType = this.IsResetWhenProcess.GetType().ToString(), NewValue = this.IsResetWhenProcess.ToString(), OldValue = _origianlVariantDefineInfo.IsResetWhenProcess.ToString() });
                    if (_origianlVariantDefineInfo.ElementsNum !=ElementsNum)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "ElementsNum", ColumnAlias = LanguageHelper.GetValue(ElementsNum_DisplayName), ColumnType = this.ElementsNum.GetType().ToString(), NewValue = this.ElementsNum.ToString(), OldValue = _origianlVariantDefineInfo.ElementsNum.ToString() });
                    if (_origianlVariantDefineInfo.OrderId !=OrderId)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = _origianlVariantDefineInfo.OrderId.ToString() });
                    
                }

                // A log without detail rows is set to null, so an Edit that changed nothing leaves
                // nothing for the caller to save.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                    this.propertyUpdatedLog = null;
                else
                {
                    // Only a kept log is stamped with business name, time, key and table. The time
                    // is local, in 24-hour "yyyy-MM-dd HH:mm:ss" form, and the table name is fixed
                    // to "tbVariantDefine".
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbVariantDefine";
                }

                // Releases the snapshot once the comparison is done, so the next edit must start
                // with BeginEdit.
                _origianlVariantDefineInfo = null;
            }
        }
    }
    #endregion //JALRERIX.Entity.VariantDefineInfo
}
