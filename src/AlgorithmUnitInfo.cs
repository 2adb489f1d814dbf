/*
 * Defines the configuration entity for one algorithm unit, whose scalar columns (names, scope,
 * linked Guid strings, flags, dates) are shown in grids through GridDisplayAttribute and written
 * to the audit log. Four linked objects (camera, pattern, command, processing) each keep a
 * matching Guid string in step whenever they are assigned. An edit session runs as BeginEdit, then
 * either CancelEdit or EndEdit. BeginEdit snapshots the scalars and opens a LogSettingInfo.
 * CancelEdit restores from that snapshot, while EndEdit fills the log with per-column details and
 * drops it if nothing was recorded. Clone and AreEqual work from the same scalar set, while lists
 * and runtime objects are either shared with the copy or given new list containers.
 */
using JALRERIX.Infrastructure;
using System;
using System.Collections.Generic;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Members fall into two groups. Attributed properties are scalar columns with fixed grid
    /// order, and the linked objects and lists carry no grid attribute. Guid, OrderId,
    /// Guid_DisplayName, OrderId_DisplayName and propertyUpdatedLog are not declared here, so they
    /// come from EntityObjectBase and are shared with the edit, log and compare code below.
    /// </summary>
    public class AlgorithmUnitInfo : EntityObjectBase
    {
        /// <summary>
        /// True only between BeginEdit and the matching CancelEdit or EndEdit. While it is set, a
        /// repeated BeginEdit does nothing, so the first snapshot and the first operation type stay
        /// in force for the whole session.
        /// </summary>
        private bool m_Editing = false;
        /// <summary>
        /// Holds the values taken at BeginEdit. CancelEdit restores from it, and the Edit branch of
        /// EndEdit compares against it. Both methods set it back to null, so it is only meaningful
        /// while m_Editing is true.
        /// </summary>
        private AlgorithmUnitInfo _origianlAlgorithmUnitInfo;
        /// <summary>
        /// 显示字段名称Name
        /// </summary>
        private const string Name_DisplayName = "AlgorithmUnitInfo_Name";

        /// <summary>
        /// 显示字段名称算法作用域
        /// </summary>
        private const string AlgorithmScope_DisplayName = "AlgorithmUnitInfo_AlgorithmScope";

        /// <summary>
        /// 显示字段名称模板Guid
        /// </summary>
        private const string PatternGuid_DisplayName = "AlgorithmUnitInfo_PatternGuid";

        /// <summary>
        /// 显示字段名称相机Guid
        /// </summary>
        private const string CameraGuid_DisplayName = "AlgorithmUnitInfo_CameraGuid";

        /// <summary>
        /// 显示字段名称研图处理Guid
        /// </summary>
        private const string FuncProcessGuid_DisplayName = "AlgorithmUnitInfo_FuncProcessGuid";

        /// <summary>
        /// 显示字段名称工具命令Guid
        /// </summary>
        private const string CommandGuid_DisplayName = "AlgorithmUnitInfo_CommandGuid";

        /// <summary>
        /// 显示字段名称启动
        /// </summary>
        private const string IsEnable_DisplayName = "AlgorithmUnitInfo_IsEnable";

        /// <summary>
        /// 显示字段名称算法类型
        /// </summary>
        private const string AlgorithmType_DisplayName = "AlgorithmUnitInfo_AlgorithmType";

        /// <summary>
        /// 显示字段名称是否曝光运行
        /// </summary>
        private const string ExecuteMode_DisplayName = "AlgorithmUnitInfo_ExecuteMode";

        /// <summary>
        /// 显示字段名称创建日期
        /// </summary>
        private const string CreateDate_DisplayName = "AlgorithmUnitInfo_CreateDate";

        /// <summary>
        /// 显示字段名称父Guid
        /// </summary>
        private const string ParentGuid_DisplayName = "AlgorithmUnitInfo_ParentGuid";

        /// <summary>
        /// 显示字段名称描述
        /// </summary>
        private const string Description_DisplayName = "AlgorithmUnitInfo_Description";

        /// <summary>
        /// 显示字段名称业务单元描述
        /// </summary>
        private const string BusinessName_DisplayName = "AlgorithmUnitInfo_BusinessName";

        /// <summary>
        /// Backing fields for the four linked-object properties. Assigning through those properties
        /// rewrites the matching Guid string. Writing CameraGuid, PatternGuid, CommandGuid or
        /// FuncProcessGuid directly does not touch these fields, so an object and its Guid string
        /// can differ if only one is set.
        /// </summary>
        private CameraInfo _cameraInfo;
        private PatternInfo _patternInfo;
        private CommandInfo _commandInfo;
        private FuncProcessInfo _funcProcessInfo;

        /// <summary>
        /// Gives every new instance its own Guid and sets every string column to "" rather than
        /// null. EndEdit calls GetType() and ToString() on these strings, so they must stay
        /// non-null. The list properties are not initialised and remain null until a caller assigns
        /// them.
        /// </summary>
        public AlgorithmUnitInfo()
        {
            // Guid.NewGuid().ToString() uses the default hyphenated 36-character form. The same
            // call is used again in Clone so that a copy never shares the source's key.
            Guid = System.Guid.NewGuid().ToString();
            Id = 0;
            Name = "";
            AlgorithmScope = AlgorithmScope.Station;
            PatternGuid = "";
            CameraGuid = "";
            FuncProcessGuid = "";
            CommandGuid = "";
            IsEnable = false;
            AlgorithmType = AlgorithmType.Normal;
            ExecuteMode = ExecuteMode.Execution;
            CreateDate = "";
            ParentGuid = "";
            Description = "";
        }

        /// <summary>
        /// ID号
        /// </summary>
        [GridDisplayAttribute(DisplayName = "ID", Order = 1, Visible = false, ColumnType = GridColumnType.ReadOnly)]
        public int Id { get; set; }

        /// <summary>
        ///名称
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string Name { get; set; }

        /// <summary>
        ///算法作用域
        /// </summary>
        [GridDisplayAttribute(DisplayName = AlgorithmScope_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public AlgorithmScope AlgorithmScope { get; set; }

        /// <summary>
        ///模板Guid
        /// </summary>
        [GridDisplayAttribute(DisplayName = PatternGuid_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string PatternGuid { get; set; }

        /// <summary>
        ///相机Guid
        /// </summary>
        [GridDisplayAttribute(DisplayName = CameraGuid_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string CameraGuid { get; set; }

        /// <summary>
        ///研图处理Guid
        /// </summary>
        [GridDisplayAttribute(DisplayName = FuncProcessGuid_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string FuncProcessGuid { get; set; }

        /// <summary>
        ///工具命令Guid
        /// </summary>
        [GridDisplayAttribute(DisplayName = CommandGuid_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string CommandGuid { get; set; }

        /// <summary>
        ///启用
        /// </summary>
        [GridDisplayAttribute(DisplayName = IsEnable_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public bool IsEnable { get; set; }

        /// <summary>
        ///算法类型
        /// </summary>
        [GridDisplayAttribute(DisplayName = AlgorithmType_DisplayName, Order = 9, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public AlgorithmType AlgorithmType { get; set; }

        /// <summary>
        ///是否曝光运行
        /// </summary>
        [GridDisplayAttribute(DisplayName = ExecuteMode_DisplayName, Order = 10, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public ExecuteMode ExecuteMode { get; set; }

        /// <summary>
        ///创建日期
        /// </summary>
        [GridDisplayAttribute(DisplayName = CreateDate_DisplayName, Order = 11, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string CreateDate { get; set; }

        /// <summary>
        ///父Guid
        /// </summary>
        [GridDisplayAttribute(DisplayName = ParentGuid_DisplayName, Order = 12, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string ParentGuid { get; set; }

        /// <summary>
        ///描述
        /// </summary>
        [GridDisplayAttribute(DisplayName = Description_DisplayName, Order = 13, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string Description { get; set; }

        /// <summary>
        /// tool_ID
        /// </summary>
        [GridDisplayAttribute(DisplayName = "ID", Order = 13, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string AlgorithmId
        {
            get
            {
                // Pads the numeric Id to at least three digits for display. For example, Id 7
                // gives "007", Id 42 gives "042", and Id 1234 gives "1234" unchanged. This
                // property has no setter and always follows Id.
                return Id.ToString("D3");
            }
        }

        /// <summary>
        /// 相机信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public CameraInfo CameraInfo
        {
            get
            {
                return _cameraInfo;
            }
            // Storing the object also rewrites CameraGuid from its Guid, and null clears
            // CameraGuid to "". Assigning a camera with Guid "abc" therefore leaves CameraGuid
            // equal to "abc", which is the value EndEdit logs and AreEqual compares.
            set
            {
                _cameraInfo = value;
                if (_cameraInfo != null)
                {
                    this.CameraGuid = _cameraInfo.Guid;
                }
                else
                {
                    this.CameraGuid = "";
                }
            }
        }

        /// <summary>
        /// 模板信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public PatternInfo PatternInfo
        {
            get
            {
                return _patternInfo;
            }
            // Same rule as CameraInfo. A non-null pattern copies its Guid into PatternGuid, and
            // null resets PatternGuid to "".
            set
            {
                _patternInfo = value;
                if (_patternInfo != null)
                {
                    this.PatternGuid = _patternInfo.Guid;
                }
                else
                {
                    this.PatternGuid = "";
                }
            }
        }

        /// <summary>
        /// 工具命令(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public CommandInfo CommandInfo
        {
            get
            {
                return _commandInfo;
            }
            // Same rule as CameraInfo, applied to CommandGuid. Null empties the string rather than
            // leaving the old Guid in place.
            set
            {
                _commandInfo = value;
                if (_commandInfo != null)
                {
                    this.CommandGuid = _commandInfo.Guid;
                }
                else
                {
                    this.CommandGuid = "";
                }
            }
        }

        /// <summary>
        /// 算法处理信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public FuncProcessInfo FuncProcessInfo
        {
            get
            {
                return _funcProcessInfo;
            }
            // Same rule as CameraInfo, applied to FuncProcessGuid. Clone relies on this setter:
            // assigning a cloned FuncProcessInfo makes the copy's FuncProcessGuid follow the
            // clone's Guid.
            set
            {
                _funcProcessInfo = value;
                if (_funcProcessInfo != null)
                {
                    this.FuncProcessGuid = _funcProcessInfo.Guid;
                }
                else
                {
                    this.FuncProcessGuid = "";
                }
            }
        }

        /// <summary>
        ///ROI区域组配置信息
        /// </summary>
        public List<RoiListGroupInfo> RoiListGroups { get; set; }

        /// <summary>
        ///算法允许值(界面组态用，但不存数据库)
        /// </summary>
        public List<AlgorithmAllowanceInfo> AlgAllowanceList { get; set; }

        /// <summary>
        /// 工具运行时允许值(算法执行时用，但不存数据库)
        /// </summary>
        public object AlgAllowance { get; set; }

        /// <summary>
        ///算法属性结果(界面组态用，但不存数据库)
        /// </summary>
        public List<AlgorithmPropertyInfo> AlgPropertyList { get; set; }

        /// <summary>
        /// 工具运行时属性结果(算法执行时用，但不存数据库)
        /// </summary>
        public object AlgProperty { get; set; }

        /// <summary>
        ///算法参数信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public List<AlgorithmParamInfo> AlgorithmParamList { get; set; }

        /// <summary>
        ///缺陷定义(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public List<DefectDefineInfo> DefectDefineList { get; set; }

        /// <summary>
        ///下级工具命令信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public List<AlgorithmUnitInfo> ChildAlgorithmUnitList { get; set; }

        /// <summary>
        ///前一执行工具命令信息(其他表关联，用于组态，但不存数据库)
        /// </summary>
        public List<AlgorithmUnitInfo> PreExeAlgorithmUnitList { get; set; }

        /// <summary>
        ///算法描述显示
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 14, Visible = true, ColumnType = GridColumnType.ReadOnly)]
        public string Name_Language
        {
            get
            {
                // With no LanguageInfo attached, the displayed name is "" even when Name holds a
                // value. GetName is only reached when an object is present.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }

                return Name_LanguageInfo.GetName();
            }
        }

        /// <summary>
        /// Backing field for Name_LanguageInfo. It is not part of the BeginEdit snapshot, so
        /// CancelEdit does not restore it.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;
        public LanguageInfo Name_LanguageInfo
        {
            get
            {
                return _name_LanguageInfo;
            }

            // A non-null value overwrites Name with the LanguageInfo's Guid. Name therefore holds
            // a key that Name_Language resolves through GetName. Assigning null only clears the
            // field and leaves Name as it was.
            set
            {
                _name_LanguageInfo = value;
                if (value != null)
                {
                    this.Name = value.Guid;
                }
            }
        }

        /// <summary>
        ///克隆方法
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field, so the clone starts out sharing the same lists
            // and runtime objects as this instance. The lines after it decide which of those are
            // replaced and which stay shared; the source's edit and pending log are left behind.
            AlgorithmUnitInfo cloneItem = this.MemberwiseClone() as AlgorithmUnitInfo;
            // A fresh key means the copy is treated as a different row. AreEqual compares Guid, so
            // the copy never equals its source.
            cloneItem.Guid = System.Guid.NewGuid().ToString();
            // Together with the next line, this starts the copy outside any edit session with no
            // pending log, whatever state the source was in.
            cloneItem.m_Editing = false;
            cloneItem.propertyUpdatedLog = null;
            // Gives the copy a unique placeholder Name. If the source has a Name_LanguageInfo, the
            // assignment further down replaces this value with the cloned LanguageInfo's Guid.
            cloneItem.Name = System.Guid.NewGuid().ToString();

            // The command, camera and pattern objects are shared by reference. Reassigning them
            // through their setters rewrites the matching Guid strings, which already held the
            // source's values after MemberwiseClone.
            if (this.CommandInfo != null)
            {
                cloneItem.CommandInfo = this.CommandInfo;
            }
            if (this.CameraInfo != null)
            {
                cloneItem.CameraInfo = this.CameraInfo;
            }
            if (this.PatternInfo != null)
            {
                cloneItem.PatternInfo = this.PatternInfo;
            }
            // Unlike the other three linked objects, the processing info is copied through its own
            // Clone. The copy can then be changed without affecting the source, and
            // FuncProcessGuid follows the copy's Guid.
            if (this.FuncProcessInfo != null)
            {
                cloneItem.FuncProcessInfo = this.FuncProcessInfo.Clone() as FuncProcessInfo;
            }

            ///算法属性结果设置
            if (AlgPropertyList != null)
            {
                // These conditional assignments are replaced by the unconditional ones at the end
                // of the method, so the final values of the two lists and two runtime objects are
                // decided there.
                cloneItem.AlgPropertyList = AlgPropertyList;
            }

            ///算法属性结果设置
            if (AlgProperty != null)
            {
                cloneItem.AlgProperty = AlgProperty;
            }

            if (AlgAllowanceList != null)
            {
                cloneItem.AlgAllowanceList = AlgAllowanceList;
            }

            if (AlgAllowance != null)
            {
                cloneItem.AlgAllowance = AlgAllowance;
            }

            if (Name_LanguageInfo != null)
            {
                // The copy gets its own LanguageInfo. Through the Name_LanguageInfo setter, its
                // Guid becomes the copy's Name, replacing the random Name set above.
                cloneItem.Name_LanguageInfo = Name_LanguageInfo.Clone() as LanguageInfo;
            }

            // The child and preceding unit lists are shared with the source. Adding to or removing
            // from them on either object is seen by both. RoiListGroups and DefectDefineList are
            // likewise shared through MemberwiseClone.
            cloneItem.ChildAlgorithmUnitList = ChildAlgorithmUnitList;
            cloneItem.PreExeAlgorithmUnitList = PreExeAlgorithmUnitList;
            //深拷贝
            cloneItem.AlgorithmParamList = this.AlgorithmParamList == null ? null : new List<AlgorithmParamInfo>(this.AlgorithmParamList);
            // Each of these lists gets a new List container holding the same element references.
            // Adding or removing entries on the copy leaves the source's list unchanged, but
            // changing an element's fields is seen by both. A null list stays null.
            cloneItem.AlgPropertyList = this.AlgPropertyList == null ? null : new List<AlgorithmPropertyInfo>(this.AlgPropertyList);
            cloneItem.AlgAllowanceList = this.AlgAllowanceList == null ? null : new List<AlgorithmAllowanceInfo>(this.AlgAllowanceList);
            // The runtime property and allowance objects are always shared by reference with the
            // source, including when they are null.
            cloneItem.AlgProperty = this.AlgProperty;
            cloneItem.AlgAllowance = this.AlgAllowance;
            // The copy's FuncProcessInfo and Name_LanguageInfo are new objects. Its three other
            // linked objects, its runtime objects and four of its lists point at the source's
            // instances.
            return cloneItem;
        }

        /// <summary>
        /// Opens an edit session. Only the persisted scalar columns plus OrderId are captured.
        /// Linked objects, lists and Name_LanguageInfo are not, so a later CancelEdit cannot undo
        /// changes to them.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // A second call during an open session is ignored, including its operation type. The
            // session keeps the type passed first.
            if (!m_Editing)
            {
                // The snapshot is built through the constructor, which creates a throwaway Guid
                // that the initializer then overwrites with this instance's Guid. Id is captured
                // here but is neither compared nor logged in EndEdit.
                _origianlAlgorithmUnitInfo = new AlgorithmUnitInfo()
                {
                    Guid = this.Guid,
                    Id = this.Id,
                    Name = this.Name,
                    AlgorithmScope = this.AlgorithmScope,
                    PatternGuid = this.PatternGuid,
                    CameraGuid = this.CameraGuid,
                    FuncProcessGuid = this.FuncProcessGuid,
                    CommandGuid = this.CommandGuid,
                    IsEnable = this.IsEnable,
                    AlgorithmType = this.AlgorithmType,
                    ExecuteMode = this.ExecuteMode,
                    CreateDate = this.CreateDate,
                    ParentGuid = this.ParentGuid,
                    OrderId = this.OrderId,
                    Description = this.Description,
                };

                // The flag is set before the log is created. CancelEdit and EndEdit both check
                // only this flag, so either can follow this call.
                m_Editing = true;

                // Starts the audit record with the operation type and the Guid at this moment.
                // EndEdit overwrites PrimaryKey with the Guid at commit time, which may differ if
                // Guid was changed during the session.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid,
                };
            }
        }

        /// <summary>
        /// Outside a session this does nothing. Inside one, it restores every snapshotted scalar
        /// and discards both the snapshot and the pending log, leaving no audit trace of the
        /// session.
        /// </summary>
        public override void CancelEdit()
        {
            if (this.m_Editing)
            {
                // Only the Guid strings are restored. Any CameraInfo, PatternInfo, CommandInfo or
                // FuncProcessInfo object assigned during the session stays attached. After a
                // cancel, CameraInfo.Guid can therefore differ from the restored CameraGuid.
                this.Guid = _origianlAlgorithmUnitInfo.Guid;
                this.Id = _origianlAlgorithmUnitInfo.Id;
                this.Name = _origianlAlgorithmUnitInfo.Name;
                this.AlgorithmScope = _origianlAlgorithmUnitInfo.AlgorithmScope;
                this.PatternGuid = _origianlAlgorithmUnitInfo.PatternGuid;
                this.CameraGuid = _origianlAlgorithmUnitInfo.CameraGuid;
                this.FuncProcessGuid = _origianlAlgorithmUnitInfo.FuncProcessGuid;
                this.CommandGuid = _origianlAlgorithmUnitInfo.CommandGuid;
                this.IsEnable = _origianlAlgorithmUnitInfo.IsEnable;
                this.AlgorithmType = _origianlAlgorithmUnitInfo.AlgorithmType;
                this.ExecuteMode = _origianlAlgorithmUnitInfo.ExecuteMode;
                this.CreateDate = _origianlAlgorithmUnitInfo.CreateDate;
                this.ParentGuid = _origianlAlgorithmUnitInfo.ParentGuid;
                this.OrderId = _origianlAlgorithmUnitInfo.OrderId;
                this.Description = _origianlAlgorithmUnitInfo.Description;
                m_Editing = false;
                // Releasing the snapshot together with the flag keeps the rule that the snapshot
                // is only set while m_Editing is true.
                _origianlAlgorithmUnitInfo = null;
                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Closes a session and turns it into audit detail rows. Add and Delete record every
        /// column, Edit records only the columns that changed, and an empty result discards the
        /// log. Calling it without BeginEdit does nothing.
        /// </summary>
        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // The flag is cleared before the log is built, so the session is closed even if
                // building the details throws.
                m_Editing = false;
                if (this.propertyUpdatedLog != null)
                {
                    // Add and Delete record all fourteen columns with an empty OldValue and the
                    // current value as NewValue. Each string column must be non-null here, because
                    // GetType() and ToString() are called on it.
                    if (this.propertyUpdatedLog.OperationType == OperationType.Add ||
                        this.propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        // Each row carries the log's Guid as its link, the raw property name, a
                        // localised alias looked up from the display key, the runtime type name,
                        // and the value as text.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "AlgorithmScope",
                            ColumnAlias = LanguageHelper.GetValue(AlgorithmScope_DisplayName),
                            ColumnType = this.AlgorithmScope.GetType().ToString(),
                            NewValue = this.AlgorithmScope.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "PatternGuid",
                            ColumnAlias = LanguageHelper.GetValue(PatternGuid_DisplayName),
                            ColumnType = this.PatternGuid.GetType().ToString(),
                            NewValue = this.PatternGuid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "CameraGuid",
                            ColumnAlias = LanguageHelper.GetValue(CameraGuid_DisplayName),
                            ColumnType = this.CameraGuid.GetType().ToString(),
                            NewValue = this.CameraGuid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "FuncProcessGuid",
                            ColumnAlias = LanguageHelper.GetValue(FuncProcessGuid_DisplayName),
                            ColumnType = this.FuncProcessGuid.GetType().ToString(),
                            NewValue = this.FuncProcessGuid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "CommandGuid",
                            ColumnAlias = LanguageHelper.GetValue(CommandGuid_DisplayName),
                            ColumnType = this.CommandGuid.GetType().ToString(),
                            NewValue = this.CommandGuid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "IsEnable",
                            ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = this.IsEnable.GetType().ToString(),
                            NewValue = this.IsEnable.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "AlgorithmType",
                            ColumnAlias = LanguageHelper.GetValue(AlgorithmType_DisplayName),
                            ColumnType = this.AlgorithmType.GetType().ToString(),
                            NewValue = this.AlgorithmType.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "ExecuteMode",
                            ColumnAlias = LanguageHelper.GetValue(ExecuteMode_DisplayName),
                            ColumnType = this.ExecuteMode.GetType().ToString(),
                            NewValue = this.ExecuteMode.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "CreateDate",
                            ColumnAlias = LanguageHelper.GetValue(CreateDate_DisplayName),
                            ColumnType = this.CreateDate.GetType().ToString(),
                            NewValue = this.CreateDate.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "ParentGuid",
                            ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName),
                            ColumnType = this.ParentGuid.GetType().ToString(),
                            NewValue = this.ParentGuid.ToString(),
                            OldValue = "",
                        });

                        // OrderId comes from the base class but is logged like the local columns,
                        // using the base class's display key.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = "",
                        });

                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Description",
                            ColumnAlias = LanguageHelper.GetValue(Description_DisplayName),
                            ColumnType = this.Description.GetType().ToString(),
                            NewValue = this.Description.ToString(),
                            OldValue = "",
                        });
                    }

                    // Edit compares the same fourteen columns against the snapshot and adds a row
                    // only where they differ. If IsEnable went from false to true, the only row
                    // added has OldValue "False" and NewValue "True". Any other operation type
                    // adds no rows here.
                    if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        // String columns are compared by value with !=. A Name that is set and
                        // then set back to its original text produces no row.
                        if (_origianlAlgorithmUnitInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = this.Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.Guid.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.Name != this.Name)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "Name",
                                ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                                ColumnType = this.Name.GetType().ToString(),
                                NewValue = this.Name.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.Name.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.AlgorithmScope != this.AlgorithmScope)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "AlgorithmScope",
                                ColumnAlias = LanguageHelper.GetValue(AlgorithmScope_DisplayName),
                                ColumnType = this.AlgorithmScope.GetType().ToString(),
                                NewValue = this.AlgorithmScope.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.AlgorithmScope.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.PatternGuid != this.PatternGuid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "PatternGuid",
                                ColumnAlias = LanguageHelper.GetValue(PatternGuid_DisplayName),
                                ColumnType = this.PatternGuid.GetType().ToString(),
                                NewValue = this.PatternGuid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.PatternGuid.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.CameraGuid != this.CameraGuid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "CameraGuid",
                                ColumnAlias = LanguageHelper.GetValue(CameraGuid_DisplayName),
                                ColumnType = this.CameraGuid.GetType().ToString(),
                                NewValue = this.CameraGuid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.CameraGuid.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.FuncProcessGuid != this.FuncProcessGuid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "FuncProcessGuid",
                                ColumnAlias = LanguageHelper.GetValue(FuncProcessGuid_DisplayName),
                                ColumnType = this.FuncProcessGuid.GetType().ToString(),
                                NewValue = this.FuncProcessGuid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.FuncProcessGuid.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.CommandGuid != this.CommandGuid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "CommandGuid",
                                ColumnAlias = LanguageHelper.GetValue(CommandGuid_DisplayName),
                                ColumnType = this.CommandGuid.GetType().ToString(),
                                NewValue = this.CommandGuid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.CommandGuid.ToString(),
                            });
                        }
                        // Booleans and enums are compared by value. Their text in the log comes
                        // from ToString, giving "True"/"False" for IsEnable and the member name
                        // for the enums.
                        if (_origianlAlgorithmUnitInfo.IsEnable != this.IsEnable)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "IsEnable",
                                ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                                ColumnType = this.IsEnable.GetType().ToString(),
                                NewValue = this.IsEnable.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.IsEnable.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.AlgorithmType != this.AlgorithmType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "AlgorithmType",
                                ColumnAlias = LanguageHelper.GetValue(AlgorithmType_DisplayName),
                                ColumnType = this.AlgorithmType.GetType().ToString(),
                                NewValue = this.AlgorithmType.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.AlgorithmType.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.ExecuteMode != this.ExecuteMode)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "ExecuteMode",
                                ColumnAlias = LanguageHelper.GetValue(ExecuteMode_DisplayName),
                                ColumnType = this.ExecuteMode.GetType().ToString(),
                                NewValue = this.ExecuteMode.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.ExecuteMode.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.CreateDate != this.CreateDate)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "CreateDate",
                                ColumnAlias = LanguageHelper.GetValue(CreateDate_DisplayName),
                                ColumnType = this.CreateDate.GetType().ToString(),
                                NewValue = this.CreateDate.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.CreateDate.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.ParentGuid != this.ParentGuid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "ParentGuid",
                                ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName),
                                ColumnType = this.ParentGuid.GetType().ToString(),
                                NewValue = this.ParentGuid.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.ParentGuid.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = this.OrderId.GetType().ToString(),
                                NewValue = this.OrderId.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.OrderId.ToString(),
                            });
                        }
                        if (_origianlAlgorithmUnitInfo.Description != this.Description)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = this.propertyUpdatedLog.Guid,
                                ColumnName = "Description",
                                ColumnAlias = LanguageHelper.GetValue(Description_DisplayName),
                                ColumnType = this.Description.GetType().ToString(),
                                NewValue = this.Description.ToString(),
                                OldValue = _origianlAlgorithmUnitInfo.Description.ToString(),
                            });
                        }
                    }
                    // A session that produced no rows is dropped, which covers an Edit with
                    // nothing changed and any operation type other than Add, Delete or Edit.
                    // Callers then see a null propertyUpdatedLog.
                    if (this.propertyUpdatedLog.DetailList.Count == 0)
                    {
                        this.propertyUpdatedLog = null;
                    }
                    else
                    {
                        // The log is stamped only when it has detail rows. Its business label
                        // comes from the same language lookup as the column aliases.
                        this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        // The timestamp is local time in a fixed 24-hour format, for example
                        // "2000-01-31 14:05:09".
                        this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The Guid is written again so the log points at the row's key at commit
                        // time, not the key captured in BeginEdit.
                        this.propertyUpdatedLog.PrimaryKey = this.Guid;
                        this.propertyUpdatedLog.TableName = "tbAlgorithmUnit";
                    }
                }
                // The snapshot is released even when the log was null. After EndEdit, a CancelEdit
                // finds m_Editing false and restores nothing.
                _origianlAlgorithmUnitInfo = null;
            }
        }

        /// <summary>
        /// Compares the thirteen columns listed in the condition below. Null or a different type
        /// gives false. Id, CreateDate, the linked objects and all lists are ignored, so two units
        /// differing only in those count as equal.
        /// </summary>
        public override bool AreEqual(object obj)
        {
            // The "as" cast turns both null and a non-AlgorithmUnitInfo argument into null, and
            // both are answered with false.
            AlgorithmUnitInfo item = obj as AlgorithmUnitInfo;
            if (item == null)
            {
                return false;
            }
            // Any single differing column short-circuits to false. Strings compare by value, so
            // two separately built units with identical text in all thirteen columns are equal,
            // and a clone is not, because its Guid is new.
            if ((this.Guid != item.Guid) || (this.Name != item.Name) || (this.AlgorithmScope != item.AlgorithmScope) || (this.PatternGuid != item.PatternGuid) || (this.CameraGuid != item.CameraGuid) || (this.FuncProcessGuid != item.FuncProcessGuid) || (this.CommandGuid != item.CommandGuid) || (this.AlgorithmType != item.AlgorithmType) || (this.ExecuteMode != item.ExecuteMode) || (this.ParentGuid != item.ParentGuid) || (this.IsEnable != item.IsEnable) || (this.OrderId != item.OrderId) || (this.Description != item.Description))
            {
                return false;
            }

            // Reached only when all thirteen columns match.
            return true;
        }
    }
}
