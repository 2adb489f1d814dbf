/*
 * Holds application-wide settings: login mode, interface language, online and log-saving switches,
 * version, encryption flag, log retention time and physical unit, plus a scale worked out from
 * that unit. BeginEdit copies every setting into a private snapshot and opens a log record.
 * CancelEdit writes the snapshot back. EndEdit turns the differences between the current values
 * and the snapshot into log detail rows. When an edit closed by EndEdit leaves nothing to record,
 * the log is set to null, so a log that survives EndEdit carries at least one detail.
 */
using JALRERIX.Infrastructure;
using System;
using System.ComponentModel;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 业务设置信息
    /// </summary>
    public class BusinessSettingInfo : EntityObjectBase
    {
        /// <summary>
        /// Defaults are password login, CN language, every switch off, version 0, a log retention
        /// of 7 and millimetres, so PhysicalUnitScale starts at 1.
        /// </summary>
        public BusinessSettingInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            LoginMode = LoginMode.Password;
            LanguageCode = Language.CN;
            IsOnLine = false;
            IsSaveLog = false;
            IsEncrypted = false;
            Version = 0;
            LogSaveTime = 7;
            PhysicalUnits = PhysicalUnits.mm;

        }

        #region 属性

        /// <summary>
        /// 登录模式
        /// </summary>
        [GridDisplay(DisplayName = LoginMode_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Enum)]
        public LoginMode LoginMode { get; set; }


        /// <summary>
        /// 界面语言代码
        /// </summary>
        [GridDisplay(DisplayName = LanguageCode_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Enum)]
        public Language LanguageCode { get; set; }


        /// <summary>
        /// 是否上线
        /// </summary>
        [GridDisplay(DisplayName = IsOnLine_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Bool)]
        public bool IsOnLine { get; set; }


        /// <summary>
        /// 是否保存日志
        /// </summary>
        [GridDisplay(DisplayName = IsSaveLog_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Bool)]
        public bool IsSaveLog { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [GridDisplay(DisplayName = Version_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public int Version { get; set; }

        /// <summary>
        /// 是否加密
        /// </summary>
        [GridDisplay(DisplayName = IsEncrypted_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Bool)]
        public bool IsEncrypted { get; set; }

        /// <summary>
        /// 日志保存时间
        /// </summary>
        [GridDisplay(DisplayName = LogSaveTime_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.Text)]
        public float LogSaveTime { get; set; }

        /// <summary>
        /// 物理单位
        /// </summary>
        [GridDisplay(DisplayName = PhysicalUnits_DisplayName, Order = 9, Visible = true, ColumnType = GridColumnType.Enum)]
        public PhysicalUnits PhysicalUnits { get; set; }
        
        /// <summary>
        /// 量纲比例
        /// </summary>
        public int PhysicalUnitScale
        {
            get
            {
                // Maps the unit to a multiplier: mm gives 1 and μm gives 1000, so switching
                // PhysicalUnits from mm to μm changes the result from 1 to 1000.
                switch (PhysicalUnits)
                {
                    case PhysicalUnits.mm:
                        return 1;
                    case PhysicalUnits.μm:
                        return 1000;
                    default:
                        // Any enum value that matches neither case gets 1, the same as mm.
                        return 1;
                }
            }
        }





        #endregion
        #region 数据显示绑定
        /// <summary>
        /// All of these keys except BusinessName_DisplayName use the SystemSettingInfo_ prefix, so
        /// GridDisplay and LanguageHelper.GetValue look up those entries for the labels.
        /// </summary>
        private const string LoginMode_DisplayName = "SystemSettingInfo_LoginMode";

        private const string LanguageCode_DisplayName = "SystemSettingInfo_LanguageCode";

        private const string IsOnLine_DisplayName = "SystemSettingInfo_IsOnLine";

        private const string IsSaveLog_DisplayName = "SystemSettingInfo_IsSaveLog";

        private const string IsEncrypted_DisplayName = "SystemSettingInfo_IsEncrypted";

        /// <summary>
        /// Looked up only in EndEdit, to fill the log's BusinessName.
        /// </summary>
        private const string BusinessName_DisplayName = "BusinessSettingInfo_BusinessName";

        private const string Version_DisplayName = "SystemSettingInfo_Version";

        private const string LogSaveTime_DisplayName = "SystemSettingInfo_LogSaveTime";

        private const string PhysicalUnits_DisplayName = "SystemSettingInfo_PhysicalUnits";
        #endregion

        #region
        /// <summary>
        /// 克隆对象的索引和唯一键
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field, so the copy also carries the source's m_Editing
            // flag, snapshot reference and propertyUpdatedLog; only Guid is replaced.
            BusinessSettingInfo o = MemberwiseClone() as BusinessSettingInfo;
            o.Guid = System.Guid.NewGuid().ToString();
            return o;
        }

        /// <summary>
        /// Pre-edit copy of the settings, non-null from BeginEdit until EndEdit or CancelEdit
        /// clears it.
        /// </summary>
        BusinessSettingInfo _origianlBusinessSettingInfo;

        /// <summary>
        /// Set true only together with the snapshot, which is what lets EndEdit read the snapshot
        /// without a null check.
        /// </summary>
        bool m_Editing;

        /// <summary>
        /// 标记编辑属性的开始 当不调用此方法编辑属性值时属性将不会有修改记录
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            //已进入编辑状态则不执行
            if (!m_Editing)
            {
                // Every stored setting, the Guid and OrderId are copied into a fresh instance;
                // PhysicalUnitScale is left out because it is computed from PhysicalUnits.
                _origianlBusinessSettingInfo = new BusinessSettingInfo()
                {
                    Guid = this.Guid,
                    LoginMode = this.LoginMode,
                    LanguageCode = this.LanguageCode,
                    IsSaveLog = this.IsSaveLog,
                    IsOnLine = this.IsOnLine,
                    IsEncrypted = this.IsEncrypted,
                    Version = this.Version,
                    LogSaveTime = this.LogSaveTime,
                    PhysicalUnits = this.PhysicalUnits,
                    OrderId = this.OrderId
                };
                m_Editing = true;
                // The log starts with only the operation type and the Guid at edit start; EndEdit
                // fills in the rest.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        /// <summary>
        /// 取消编辑模式 数据还原成编辑前的数据
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {

                // Every field copied in BeginEdit is written back, Guid included.
                Guid = _origianlBusinessSettingInfo.Guid;
                LoginMode = _origianlBusinessSettingInfo.LoginMode;
                LanguageCode = _origianlBusinessSettingInfo.LanguageCode;
                IsSaveLog = _origianlBusinessSettingInfo.IsSaveLog;
                IsOnLine = _origianlBusinessSettingInfo.IsOnLine;
                IsEncrypted = _origianlBusinessSettingInfo.IsEncrypted;
                OrderId = _origianlBusinessSettingInfo.OrderId;
                Version = _origianlBusinessSettingInfo.Version;
                LogSaveTime = _origianlBusinessSettingInfo.LogSaveTime;
                PhysicalUnits = _origianlBusinessSettingInfo.PhysicalUnits;
                // Clearing the flag, the snapshot and the log together means a later EndEdit
                // records nothing for this cancelled edit.
                m_Editing = false;
                _origianlBusinessSettingInfo = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑模式
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared first, so the edit state ends even when the log is null and
                // the method returns.
                m_Editing = false;
                //构造成对象不修改的情况
                if (propertyUpdatedLog == null) return;

                // For an add or a delete, the whole record is logged: every setting becomes a
                // detail with its current text as NewValue and an empty OldValue, whether or not
                // it changed, and each detail's LogGuid points back to this log.
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {

                    // ColumnType is the runtime type name, for example System.Boolean for
                    // IsSaveLog. NewValue is the ToString text, for example True, or 7 for the
                    // default LogSaveTime.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = ""  });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LoginMode", ColumnAlias = LanguageHelper.GetValue(LoginMode_DisplayName), ColumnType = LoginMode.GetType().ToString(), NewValue = LoginMode.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LanguageCode", ColumnAlias = LanguageHelper.GetValue(LanguageCode_DisplayName), ColumnType = LanguageCode.GetType().ToString(), NewValue = LanguageCode.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsSaveLog", ColumnAlias = LanguageHelper.GetValue(IsSaveLog_DisplayName), ColumnType = IsSaveLog.GetType().ToString(), NewValue = IsSaveLog.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsOnLine", ColumnAlias = LanguageHelper.GetValue(IsOnLine_DisplayName), ColumnType = IsOnLine.GetType().ToString(), NewValue = IsOnLine.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsEncrypted", ColumnAlias = LanguageHelper.GetValue(IsEncrypted_DisplayName), ColumnType = IsEncrypted.GetType().ToString(), NewValue = IsEncrypted.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Version", ColumnAlias = LanguageHelper.GetValue(Version_DisplayName), ColumnType = Version.GetType().ToString(), NewValue = Version.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LogSaveTime", ColumnAlias = LanguageHelper.GetValue(LogSaveTime_DisplayName), ColumnType = LogSaveTime.GetType().ToString(), NewValue = LogSaveTime.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "PhysicalUnits", ColumnAlias = LanguageHelper.GetValue(PhysicalUnits_DisplayName), ColumnType = PhysicalUnits.GetType().ToString(), NewValue = PhysicalUnits.ToString(), OldValue = "" });
                    
                }

                // For an edit, only settings that differ from the snapshot are logged, each with
                // old and new text. For example, changing LogSaveTime from 7 to 30 adds one detail
                // with OldValue 7 and NewValue 30. An operation type matched by neither branch
                // adds no detail.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlBusinessSettingInfo.Guid != Guid)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = _origianlBusinessSettingInfo.Guid.ToString()  });
                    if (_origianlBusinessSettingInfo.LoginMode != LoginMode)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LoginMode", ColumnAlias = LanguageHelper.GetValue(LoginMode_DisplayName), ColumnType = LoginMode.GetType().ToString(), NewValue = LoginMode.ToString(), OldValue = _origianlBusinessSettingInfo.LoginMode.ToString() });
                    if (_origianlBusinessSettingInfo.LanguageCode != LanguageCode)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LanguageCode", ColumnAlias = LanguageHelper.GetValue(LanguageCode_DisplayName), ColumnType = LanguageCode.GetType().ToString(), NewValue = LanguageCode.ToString(), OldValue = _origianlBusinessSettingInfo.LanguageCode.ToString() });
                    if (_origianlBusinessSettingInfo.IsSaveLog != IsSaveLog)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsSaveLog", ColumnAlias = LanguageHelper.GetValue(IsSaveLog_DisplayName), ColumnType = IsSaveLog.GetType().ToString(), NewValue = IsSaveLog.ToString(), OldValue = _origianlBusinessSettingInfo.IsSaveLog.ToString() });
                    if (_origianlBusinessSettingInfo.IsOnLine != IsOnLine)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsOnLine", ColumnAlias = LanguageHelper.GetValue(IsOnLine_DisplayName), ColumnType = IsOnLine.GetType().ToString(), NewValue = IsOnLine.ToString(), OldValue = _origianlBusinessSettingInfo.IsOnLine.ToString() });
                    if (_origianlBusinessSettingInfo.IsEncrypted != IsEncrypted)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsEncrypted", ColumnAlias = LanguageHelper.GetValue(IsEncrypted_DisplayName), ColumnType = IsEncrypted.GetType().ToString(), NewValue = IsEncrypted.ToString(), OldValue = _origianlBusinessSettingInfo.IsEncrypted.ToString() });
                    if (_origianlBusinessSettingInfo.OrderId != OrderId)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = _origianlBusinessSettingInfo.OrderId.ToString() });
                    if (_origianlBusinessSettingInfo.Version != Version)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Version", ColumnAlias = LanguageHelper.GetValue(Version_DisplayName), ColumnType = Version.GetType().ToString(), NewValue = Version.ToString(), OldValue = _origianlBusinessSettingInfo.Version.ToString() });
                    // LogSaveTime is a float and is compared exactly, so any difference at all
                    // produces a detail.
                    if (_origianlBusinessSettingInfo.LogSaveTime != LogSaveTime)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "LogSaveTime", ColumnAlias = LanguageHelper.GetValue(LogSaveTime_DisplayName), ColumnType = LogSaveTime.GetType().ToString(), NewValue = LogSaveTime.ToString(), OldValue = _origianlBusinessSettingInfo.LogSaveTime.ToString() });
                    if (_origianlBusinessSettingInfo.PhysicalUnits != PhysicalUnits)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = propertyUpdatedLog.Guid, ColumnName = "PhysicalUnits", ColumnAlias = LanguageHelper.GetValue(PhysicalUnits_DisplayName), ColumnType = PhysicalUnits.GetType().ToString(), NewValue = PhysicalUnits.ToString(), OldValue = _origianlBusinessSettingInfo.PhysicalUnits.ToString() });
                }

                //填充日志的扩展属性
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    // A null log here tells the caller that the edit changed nothing worth
                    // recording.
                    propertyUpdatedLog = null;
                }
                else
                {
                    // The descriptive fields are filled only when at least one detail exists.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    // Local time as text, formatted as year-month-day and then
                    // hours:minutes:seconds on a 24-hour clock.
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is set again from the current Guid, so an edit that changed Guid
                    // is logged under the new key, not the one taken in BeginEdit.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbBusinessSetting";

                }

                // Only the snapshot is released; the finished log stays on propertyUpdatedLog.
                _origianlBusinessSettingInfo = null;
            }
        }


        #endregion
    }
}
