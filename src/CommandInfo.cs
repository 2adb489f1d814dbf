/*
 * Holds one command definition and turns changes to it into an audit log for the "tbCommand"
 * table. The definition covers a module key, code, name, icon, executing assembly and class,
 * editor assembly, editor class and editor setting, and an enabled flag. BeginEdit takes a
 * snapshot of the scalar fields and opens a LogSettingInfo. CancelEdit copies the snapshot back
 * and drops the log, while EndEdit turns the differences into detail rows or sets the log to null
 * when there are none. Name also serves as a key: assigning Name_LanguageInfo writes that object's
 * Guid into Name, and Name_Language reads display text back through the object.
 */
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 功能命令
    /// </summary>
    public class CommandInfo : EntityObjectBase 
    {
        #region Field

        /// <summary>
        /// Set by BeginEdit and cleared by EndEdit or CancelEdit. While it is set, further
        /// BeginEdit calls are ignored, so the first snapshot and operation type stay in force.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Field values captured at BeginEdit; EndEdit reads it for old values and CancelEdit
        /// restores from it. It holds neither Module nor Name_LanguageInfo.
        /// </summary>
        private CommandInfo _origianlCommandInfo;

        /// <summary>
        /// Each key names a grid column and is also passed to LanguageHelper.GetValue in EndEdit to
        /// produce the column alias in log details, so a column's header and its log alias come
        /// from the same entry.
        /// </summary>
        private const string ModuleGuid_DisplayName = "CommandInfo_ModuleGuid";
        private const string Code_DisplayName = "CommandInfo_Code";
        private const string Name_DisplayName = "CommandInfo_Name";
        private const string Ico_DisplayName = "CommandInfo_Ico";
        private const string AssemblyName_DisplayName = "CommandInfo_AssemblyName";
        private const string ExecuteClassName_DisplayName = "CommandInfo_ExecuteClassName";
        private const string UIAssemblyName_DisplayName = "CommandInfo_UIAssemblyName";
        private const string UIEditorClassName_DisplayName = "CommandInfo_UIEditorClassName";
        private const string UIEditorSetting_DisplayName = "CommandInfo_UIEditorSetting";
        private const string IsEnabled_DisplayName = "CommandInfo_IsEnabled";
        /// <summary>
        /// Used only to fill the log's BusinessName in EndEdit.
        /// </summary>
        private const string BusinessName_DisplayName = "CommandInfo_BusinessName";


        /// <summary>
        /// Backing field for Name_LanguageInfo. The property setter, not this field, keeps Name in
        /// step with the language object.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;

        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化一个<see cref="CommandInfo"/>类型的实例
        /// </summary>
        public CommandInfo()
        {
            // Each instance gets a fresh key. The snapshot built in BeginEdit also runs through
            // here before its initializer overwrites the key with the source's Guid.
            Guid = System.Guid.NewGuid().ToString();
            // The text fields start as "" rather than null. Both EndEdit branches call GetType and
            // ToString on these strings directly whenever they are logged, so they must be
            // non-null by then or a NullReferenceException is thrown.
            ModuleGuid = "";
            Code = "";
            Name = "";
            Ico = "";
            AssemblyName = "";
            ExecuteClassName = "";
            UIAssemblyName = "";
            UIEditorClassName = "";
            UIEditorSetting = "";
            // IsEnabled starts false, so a new command logged as Add records the text "False" for
            // it.
            IsEnabled = false;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 复制对象
        /// </summary>
        public override object Clone()
        {
            // Shallow copy: Module and the editing state (flag, snapshot and log reference) are
            // shared with the source, and only the Guid is replaced so the copy has its own key.
            var item = MemberwiseClone() as CommandInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            // The language object is copied rather than shared. Assigning it through the property
            // setter also overwrites the clone's Name with the copied object's Guid. When the
            // source has none, the clone keeps the Name that MemberwiseClone copied.
            item.Name_LanguageInfo = this.Name_LanguageInfo == null ? null : this.Name_LanguageInfo.Clone() as LanguageInfo;
            return item;
        }
        /// <summary>
        /// 启动编辑
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // Only these scalar fields are captured. Name_LanguageInfo and Module are outside
                // the snapshot, so CancelEdit restores Name but leaves the language object and the
                // module as they are.
                _origianlCommandInfo = new CommandInfo
                {
                    Guid = Guid,
                    ModuleGuid = ModuleGuid,
                    Code = Code,
                    Name = Name,
                    Ico = Ico,
                    AssemblyName = AssemblyName,
                    ExecuteClassName = ExecuteClassName,
                    UIAssemblyName = UIAssemblyName,
                    UIEditorClassName = UIEditorClassName,
                    UIEditorSetting = UIEditorSetting,
                    IsEnabled = IsEnabled,
                    OrderId = OrderId,
                };
                m_Editing = true;

                // The log begins with just the operation type and the key; EndEdit supplies the
                // detail rows, BusinessName, CreateDate and TableName.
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
                // Every captured field is copied back, Guid included, so the scalar values return
                // to what they were at BeginEdit.
                Guid = _origianlCommandInfo.Guid;
                ModuleGuid = _origianlCommandInfo.ModuleGuid;
                Code = _origianlCommandInfo.Code;
                Name = _origianlCommandInfo.Name;
                Ico = _origianlCommandInfo.Ico;
                AssemblyName = _origianlCommandInfo.AssemblyName;
                ExecuteClassName = _origianlCommandInfo.ExecuteClassName;
                UIAssemblyName = _origianlCommandInfo.UIAssemblyName;
                UIEditorClassName = _origianlCommandInfo.UIEditorClassName;
                UIEditorSetting = _origianlCommandInfo.UIEditorSetting;
                IsEnabled = _origianlCommandInfo.IsEnabled;
                OrderId = _origianlCommandInfo.OrderId;
                m_Editing = false;
                // With the flag off and the log null, a later EndEdit finds nothing to do and
                // records nothing.
                _origianlCommandInfo = null;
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
                // The flag is cleared before any other check, so the early return below still
                // closes the edit.
                m_Editing = false;
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete write one row for each of the twelve columns, all with an empty
                // old value. ColumnType comes from the runtime type of each value, so text columns
                // get "System.String" and IsEnabled gets "System.Boolean".
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "ModuleGuid", ColumnAlias = LanguageHelper.GetValue(ModuleGuid_DisplayName), ColumnType = ModuleGuid.GetType().ToString(), NewValue = ModuleGuid.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = Code.GetType().ToString(), NewValue = Code.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = Name.GetType().ToString(), NewValue = Name.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Ico", ColumnAlias = LanguageHelper.GetValue(Ico_DisplayName), ColumnType = Ico.GetType().ToString(), NewValue = Ico.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "AssemblyName", ColumnAlias = LanguageHelper.GetValue(AssemblyName_DisplayName), ColumnType = AssemblyName.GetType().ToString(), NewValue = AssemblyName.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "ExecuteClassName", ColumnAlias = LanguageHelper.GetValue(ExecuteClassName_DisplayName), ColumnType = ExecuteClassName.GetType().ToString(), NewValue = ExecuteClassName.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIAssemblyName", ColumnAlias = LanguageHelper.GetValue(UIAssemblyName_DisplayName), ColumnType = UIAssemblyName.GetType().ToString(), NewValue = UIAssemblyName.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIEditorClassName", ColumnAlias = LanguageHelper.GetValue(UIEditorClassName_DisplayName), ColumnType = UIEditorClassName.GetType().ToString(), NewValue = UIEditorClassName.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIEditorSetting", ColumnAlias = LanguageHelper.GetValue(UIEditorSetting_DisplayName), ColumnType = UIEditorSetting.GetType().ToString(), NewValue = UIEditorSetting.ToString(), OldValue = "" });
                    // bool.ToString gives "True" or "False", and that text is what the detail
                    // stores.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = IsEnabled.GetType().ToString(), NewValue = IsEnabled.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = "" });
                }
                // Edit writes a row only for columns that differ from the snapshot, with both old
                // and new text. If only IsEnabled went from false to true, the log gets one row
                // with OldValue "False" and NewValue "True".
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // Guid and the other string fields compare by value, so assigning equal text
                    // produces no row.
                    if (_origianlCommandInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = _origianlCommandInfo.Guid.ToString() });
                    }
                    if (_origianlCommandInfo.ModuleGuid != ModuleGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "ModuleGuid", ColumnAlias = LanguageHelper.GetValue(ModuleGuid_DisplayName), ColumnType = ModuleGuid.GetType().ToString(), NewValue = ModuleGuid.ToString(), OldValue = _origianlCommandInfo.ModuleGuid.ToString() });
                    }
                    if (_origianlCommandInfo.Code != Code)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = Code.GetType().ToString(), NewValue = Code.ToString(), OldValue = _origianlCommandInfo.Code.ToString() });
                    }
                    // Once Name_LanguageInfo has been set, Name holds a language object's Guid, so
                    // a row here records the change of key, not of display text.
                    if (_origianlCommandInfo.Name != Name)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = LanguageHelper.GetValue(Name_DisplayName), ColumnType = Name.GetType().ToString(), NewValue = Name.ToString(), OldValue = _origianlCommandInfo.Name.ToString() });
                    }
                    if (_origianlCommandInfo.Ico != Ico)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "Ico", ColumnAlias = LanguageHelper.GetValue(Ico_DisplayName), ColumnType = Ico.GetType().ToString(), NewValue = Ico.ToString(), OldValue = _origianlCommandInfo.Ico.ToString() });
                    }
                    if (_origianlCommandInfo.AssemblyName != AssemblyName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "AssemblyName", ColumnAlias = LanguageHelper.GetValue(AssemblyName_DisplayName), ColumnType = AssemblyName.GetType().ToString(), NewValue = AssemblyName.ToString(), OldValue = _origianlCommandInfo.AssemblyName.ToString() });
                    }
                    if (_origianlCommandInfo.ExecuteClassName != ExecuteClassName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "ExecuteClassName", ColumnAlias = LanguageHelper.GetValue(ExecuteClassName_DisplayName), ColumnType = ExecuteClassName.GetType().ToString(), NewValue = ExecuteClassName.ToString(), OldValue = _origianlCommandInfo.ExecuteClassName.ToString() });
                    }
                    if (_origianlCommandInfo.UIAssemblyName != UIAssemblyName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIAssemblyName", ColumnAlias = LanguageHelper.GetValue(UIAssemblyName_DisplayName), ColumnType = UIAssemblyName.GetType().ToString(), NewValue = UIAssemblyName.ToString(), OldValue = _origianlCommandInfo.UIAssemblyName.ToString() });
                    }
                    if (_origianlCommandInfo.UIEditorClassName != UIEditorClassName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIEditorClassName", ColumnAlias = LanguageHelper.GetValue(UIEditorClassName_DisplayName), ColumnType = UIEditorClassName.GetType().ToString(), NewValue = UIEditorClassName.ToString(), OldValue = _origianlCommandInfo.UIEditorClassName.ToString() });
                    }
                    if (_origianlCommandInfo.UIEditorSetting != UIEditorSetting)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "UIEditorSetting", ColumnAlias = LanguageHelper.GetValue(UIEditorSetting_DisplayName), ColumnType = UIEditorSetting.GetType().ToString(), NewValue = UIEditorSetting.ToString(), OldValue = _origianlCommandInfo.UIEditorSetting.ToString() });
                    }
                    // The flag gets a row only when it flips; leaving it unchanged adds nothing.
                    if (_origianlCommandInfo.IsEnabled != IsEnabled)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = IsEnabled.GetType().ToString(), NewValue = IsEnabled.ToString(), OldValue = _origianlCommandInfo.IsEnabled.ToString() });
                    }
                    if (_origianlCommandInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo() { LogGuid = propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = _origianlCommandInfo.OrderId.ToString() });
                    }
                }
                // An Edit that changed nothing leaves the list empty, and the log is set to null
                // so no empty entry remains.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    // The header fields are filled only when there is at least one detail row.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is the local clock as text, in year-month-day form with a 24-hour
                    // time to the second.
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is reset to the current Guid, which differs from the value set in
                    // BeginEdit if the edit changed Guid.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbCommand";
                }
                // The snapshot is released here, and the next BeginEdit builds a new one.
                _origianlCommandInfo = null;
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// 模块GUID
        /// </summary>
        [GridDisplay(DisplayName = ModuleGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string ModuleGuid { get; set; }

        /// <summary>
        /// 功能命令编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }


        /// <summary>
        /// 功能命令名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        [GridDisplay(DisplayName = Ico_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Ico { get; set; }
    

        /// <summary>
        /// 程序集
        /// </summary>
        [GridDisplay(DisplayName = AssemblyName_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string AssemblyName { get; set; }


        /// <summary>
        /// 类名
        /// </summary>
        [GridDisplay(DisplayName = ExecuteClassName_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public string ExecuteClassName { get; set; }

        /// <summary>
        /// 参数配置界面类库
        /// </summary>
        [GridDisplay(DisplayName = UIAssemblyName_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string UIAssemblyName { get; set; }


        /// <summary>
        /// 参数配置界面类名
        /// </summary>
        [GridDisplay(DisplayName = UIEditorClassName_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.Text)]
        public string UIEditorClassName { get; set; }


        /// <summary>
        /// 参数配置界面设置
        /// </summary>
        [GridDisplay(DisplayName = UIEditorSetting_DisplayName, Order = 9, Visible = true, ColumnType = GridColumnType.Text)]
        public string UIEditorSetting { get; set; }



        /// <summary>
        /// 是否启用
        /// </summary>
        [GridDisplay(DisplayName = IsEnabled_DisplayName, Order = 10, Visible = true, ColumnType = GridColumnType.Text)]
        public bool IsEnabled { get; set; }


        #endregion

        #region 多语言

        /// <summary>
        /// 属性类名
        /// </summary>
        public string PropClassName
        {
            // Appends "Property" to ExecuteClassName, so "Measure" gives "MeasureProperty". A null
            // or empty class name yields "" instead of the bare suffix.
            get
            {
                if (string.IsNullOrEmpty(ExecuteClassName))
                {
                    return "";
                }
                return string.Format("{0}Property", ExecuteClassName);
            }
        }
        /// <summary>
        /// 参数类名
        /// </summary>
        public string ParaClassName
        {
            // Same rule with the suffix "Param": "Measure" gives "MeasureParam", and a null or
            // empty class name gives "".
            get
            {
                if (string.IsNullOrEmpty(ExecuteClassName))
                {
                    return "";
                }
                return string.Format("{0}Param", ExecuteClassName);
            }
        }
        /// <summary>
        /// 结果类名
        /// </summary>
        public string ResultClassName
        {
            // Same rule with the suffix "Result": "Measure" gives "MeasureResult", and a null or
            // empty class name gives "".
            get
            {
                if (string.IsNullOrEmpty(ExecuteClassName))
                {
                    return "";
                }
                return string.Format("{0}Result", ExecuteClassName);
            }
        }

        /// <summary>
        /// 配方类名
        /// </summary>
        public string AllowanceClassName
        {
            // Same rule with the suffix "Allowance": "Measure" gives "MeasureAllowance", and a
            // null or empty class name gives "".
            get
            {
                if (string.IsNullOrEmpty(ExecuteClassName))
                {
                    return "";
                }
                return string.Format("{0}Allowance", ExecuteClassName);
            }
        }

        /// <summary>
        /// 运行报表类名
        /// </summary>
        public string UnitClassName
        {
            // Same rule with the suffix "Unit": "Measure" gives "MeasureUnit", and a null or empty
            // class name gives "".
            get
            {
                if (string.IsNullOrEmpty(ExecuteClassName))
                {
                    return "";
                }
                return string.Format("{0}Unit", ExecuteClassName);
            }
        }

        /// <summary>
        /// 程序模块
        /// </summary>
        public ModuleInfo Module { get; set; }


        /// <summary>
        /// 功能命令名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name_Language
        {
            // Display text comes from the language object's GetName. With no object set, the
            // column shows "" even when Name holds a value. It uses the same display-name key as
            // the Name column.
            get { if (Name_LanguageInfo == null) { return ""; } return Name_LanguageInfo.GetName(); }
        }

        /// <summary>
        /// 名称多语言
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get { return _name_LanguageInfo; }
            // This setter is what links Name to the language object; writing the backing field
            // directly would leave Name unchanged.
            set
            {
                _name_LanguageInfo = value;
                // Assigning null clears only the language object, so Name keeps whatever key it
                // held before.
                if (value != null)
                {
                    // Name becomes the object's Guid, so after this Name is a key rather than
                    // readable text, and EndEdit logs that key.
                    Name = value.Guid;
                }
            }
        }

        #endregion
    }
}
