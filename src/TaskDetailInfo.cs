/*
 * Models a task detail record (source scope, code, name, task name, creation time, and default and
 * locked flags) for grid display, with an edit session that can be undone or turned into an audit
 * log for tbTaskDetail. BeginEdit copies the current values into _origianlTaskDetailInfo and opens
 * a LogSettingInfo for the given operation type. CancelEdit writes those values back and drops the
 * log. EndEdit closes the session and fills the log: every column for Add and Delete, and only
 * changed columns for Edit. The private m_Editing flag gates all three, so calls outside an open
 * session, and a second BeginEdit inside one, have no effect.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Guid, OrderId, propertyUpdatedLog and the keys Guid_DisplayName and OrderId_DisplayName are
    /// not declared here; they come from EntityObjectBase, and the edit methods below read or write
    /// all of them.
    /// </summary>
    public class TaskDetailInfo : EntityObjectBase
    {
        #region 字段
        /// <summary>
        /// True only while an edit session is open. BeginEdit sets it, and CancelEdit and EndEdit
        /// clear it before they finish.
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// Holds the values as they were at BeginEdit. CancelEdit copies them back, EndEdit
        /// compares against them, and both drop the reference once they have used it.
        /// </summary>
        TaskDetailInfo _origianlTaskDetailInfo;
        /// <summary>
        /// Every instance gets a new GUID string and non-null defaults. EndEdit calls GetType and
        /// ToString on Code, Name, TaskName and CreateTime, so any of these set to null would make
        /// it throw NullReferenceException.
        /// </summary>
        public TaskDetailInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            // New records start with SourceScope.Original.
            this.SourceScope = SourceScope.Original;
            this.Code = "";
            this.Name = "";
            this.TaskName = "";
            // CreateTime starts as an empty string and is not read from the clock here. An Add log
            // for a record that was never given a time records it as "".
            this.CreateTime = "";
            this.IsDefaultTask = false;
            this.IsLocked = false;
        }

        /// <summary>
        /// Each *_DisplayName constant is both the grid column's display key and the key EndEdit
        /// looks up through LanguageHelper.GetValue for the log's ColumnAlias. Attribute arguments
        /// must be compile-time constants, hence const.
        /// </summary>
        private const string SourceScope_DisplayName = "TaskDetailInfo_SourceScope";
        [GridDisplayAttribute(Order = 1, DisplayName = SourceScope_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public SourceScope SourceScope
        {
            get;
            set;
        }

        private const string Code_DisplayName = "TaskDetailInfo_Code";
        [GridDisplayAttribute(Order = 2, DisplayName = Code_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Code
        {
            get;
            set;
        }

        private const string Name_DisplayName = "TaskDetailInfo_Name";
        [GridDisplayAttribute(Order = 3, DisplayName = Name_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Name
        {
            get;
            set;
        }

        private const string TaskName_DisplayName = "TaskDetailInfo_TaskName";
        [GridDisplayAttribute(Order = 4, DisplayName = TaskName_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string TaskName
        {
            get;
            set;
        }

        /// <summary>
        /// CreateTime is plain text, so the Edit diff compares strings: "10:00" and "10:00:00"
        /// count as different values.
        /// </summary>
        private const string CreateTime_DisplayName = "TaskDetailInfo_CreateTime";
        [GridDisplayAttribute(Order = 5, DisplayName = CreateTime_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string CreateTime
        {
            get;
            set;
        }

        private const string IsDefaultTask_DisplayName = "TaskDetailInfo_IsDefaultTask";
        [GridDisplayAttribute(Order = 6, DisplayName = IsDefaultTask_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public bool IsDefaultTask
        {
            get;
            set;
        }

        /// <summary>
        /// None of the edit methods here consult IsLocked. Within this class, a locked record is
        /// snapshotted, restored and logged like any other.
        /// </summary>
        private const string IsLocked_DisplayName = "TaskDetailInfo_IsLocked";
        [GridDisplayAttribute(Order = 7, DisplayName = IsLocked_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public bool IsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// Key for the localized business name written to a kept log. It is not a column, so it
        /// carries no grid attribute.
        /// </summary>
        private const string BusinessName_DisplayName = "TaskDetailInfo_BusinessName";
        #endregion

        #region "多语言"
        /// <summary>
        /// Read-only grid column for the localized name. It reuses Name's display key, so its
        /// header matches Name's, and it is placed with Order 5.
        /// </summary>
        [GridDisplayAttribute(Order = 5, DisplayName = Name_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Name_Language
        {
            get
            {
                // With no language entry attached, the column shows an empty string, not the raw
                // Name.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                else
                {
                    return Name_LanguageInfo.GetName();
                }
            }
        }

        LanguageInfo _name_LanguageInfo;
        /// <summary>
        /// Assigning a non-null entry also stores the entry's Guid in Name, which is what the Edit
        /// diff then sees as the name. Assigning null clears only the entry and leaves Name
        /// untouched.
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
        #endregion

        /// <summary>
        /// Makes a shallow copy through MemberwiseClone, so reference fields such as the language
        /// entry are shared with the original. The copy then gets a new GUID of its own.
        /// </summary>
        public override object Clone()
        {
            TaskDetailInfo info = base.MemberwiseClone() as TaskDetailInfo;
            // A fresh GUID keeps the copy from reusing the original's key, which would otherwise
            // become the PrimaryKey of any log the copy produces.
            info.Guid = System.Guid.NewGuid().ToString();
            return info;
        }

        /// <summary>
        /// Opens an edit session only when none is open. It captures the current values and starts
        /// a LogSettingInfo for opertationType. Calling it again mid-session keeps the first
        /// snapshot and operation type.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // The initializer runs after the constructor, so the constructor's new GUID is
                // replaced with this.Guid and the snapshot mirrors the live record exactly. The
                // language entry is not copied.
                _origianlTaskDetailInfo = new TaskDetailInfo
                {
                    Guid = this.Guid,
                    Code = this.Code,
                    SourceScope = this.SourceScope,
                    Name = this.Name,
                    TaskName = this.TaskName,
                    CreateTime = this.CreateTime,
                    IsDefaultTask = this.IsDefaultTask,
                    IsLocked = this.IsLocked,
                    OrderId = OrderId,
                };

                // The flag goes up only after the snapshot exists, so the flag being true
                // guarantees that CancelEdit and EndEdit have values to read.
                m_Editing = true;
                // Only OperationType is set now. EndEdit adds details and header fields, or
                // discards the log.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,

                };
            }
        }

        /// <summary>
        /// Undoes an open session by writing every snapshotted value back, including Guid and
        /// OrderId. It then closes the session and throws away the snapshot and the pending log.
        /// Without an open session it does nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianlTaskDetailInfo.Guid;
                this.SourceScope = _origianlTaskDetailInfo.SourceScope;
                this.Code = _origianlTaskDetailInfo.Code;
                this.Name = _origianlTaskDetailInfo.Name;
                this.TaskName = _origianlTaskDetailInfo.TaskName;
                this.CreateTime = _origianlTaskDetailInfo.CreateTime;
                this.IsDefaultTask = _origianlTaskDetailInfo.IsDefaultTask;
                this.IsLocked = _origianlTaskDetailInfo.IsLocked;
                this.OrderId = _origianlTaskDetailInfo.OrderId;
                m_Editing = false;
                _origianlTaskDetailInfo = null;
                // With the log set to null, nothing from the cancelled edit remains to be saved.
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Ends the session and records it. Add and Delete produce a detail for every column with
        /// an empty OldValue. Edit produces a detail only for changed columns. A log with no
        /// details is set to null; otherwise its header fields are filled.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The session is marked closed first, so the early return below still ends it.
                m_Editing = false;

                //日志操作
                if (propertyUpdatedLog == null)
                {
                    // Leaves the snapshot assigned. The next BeginEdit overwrites it.
                    return;
                }
                else
                {
                    //添加
                    if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        // Add and Delete are treated alike: all nine columns are logged with the
                        // current value as NewValue and an empty OldValue, starting with the
                        // inherited Guid.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = "",
                        });
                        // SourceScope is logged under the enum's full type name, and its value
                        // through Enum.ToString, so a default record gives Original.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "SourceScope",
                            ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName),
                            ColumnType = this.SourceScope.GetType().ToString(),
                            NewValue = this.SourceScope.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "TaskName",
                            ColumnAlias = LanguageHelper.GetValue(TaskName_DisplayName),
                            ColumnType = this.TaskName.GetType().ToString(),
                            NewValue = this.TaskName.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "CreateTime",
                            ColumnAlias = LanguageHelper.GetValue(CreateTime_DisplayName),
                            ColumnType = this.CreateTime.GetType().ToString(),
                            NewValue = this.CreateTime.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsDefaultTask",
                            ColumnAlias = LanguageHelper.GetValue(IsDefaultTask_DisplayName),
                            ColumnType = this.IsDefaultTask.GetType().ToString(),
                            NewValue = this.IsDefaultTask.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsLocked",
                            ColumnAlias = LanguageHelper.GetValue(IsLocked_DisplayName),
                            ColumnType = this.IsLocked.GetType().ToString(),
                            NewValue = this.IsLocked.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = "",
                        });
                    }

                    //修改
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        // Edit branch: each property is compared with its snapshot, and only
                        // differing ones are logged with old and new text. If TaskName went from
                        // "A" to "B" and nothing else changed, the log gets one detail, ColumnName
                        // TaskName, OldValue "A", NewValue "B".
                        if (_origianlTaskDetailInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = _origianlTaskDetailInfo.Guid.ToString(),
                            });
                        }
                        if (_origianlTaskDetailInfo.SourceScope != this.SourceScope)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "SourceScope",
                                ColumnAlias = LanguageHelper.GetValue(SourceScope_DisplayName),
                                ColumnType = this.SourceScope.GetType().ToString(),
                                NewValue = this.SourceScope.ToString(),
                                OldValue = _origianlTaskDetailInfo.SourceScope.ToString(),
                            });
                        }
                        if (_origianlTaskDetailInfo.Code != this.Code)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Code",
                                ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                                ColumnType = this.Code.GetType().ToString(),
                                NewValue = this.Code.ToString(),
                                OldValue = _origianlTaskDetailInfo.Code.ToString(),
                            });
                        }
                        // Because the language setter stores an entry's Guid in Name, switching
                        // language entries appears here as a change between two GUID strings.
                        if (_origianlTaskDetailInfo.Name != this.Name)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Name",
                                ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                                ColumnType = this.Name.GetType().ToString(),
                                NewValue = this.Name.ToString(),
                                OldValue = _origianlTaskDetailInfo.Name.ToString(),
                            });
                        }
                        if (_origianlTaskDetailInfo.TaskName != this.TaskName)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "TaskName",
                                ColumnAlias = LanguageHelper.GetValue(TaskName_DisplayName),
                                ColumnType = this.TaskName.GetType().ToString(),
                                NewValue = this.TaskName.ToString(),
                                OldValue = _origianlTaskDetailInfo.TaskName.ToString(),
                            });
                        }
                        // The comparison is ordinary string equality, so an identical string
                        // assigned again is not logged.
                        if (_origianlTaskDetailInfo.CreateTime != this.CreateTime)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "CreateTime",
                                ColumnAlias = LanguageHelper.GetValue(CreateTime_DisplayName),
                                ColumnType = this.CreateTime.GetType().ToString(),
                                NewValue = this.CreateTime.ToString(),
                                OldValue = _origianlTaskDetailInfo.CreateTime.ToString(),
                            });
                        }
                        if (_origianlTaskDetailInfo.IsDefaultTask != this.IsDefaultTask)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsDefaultTask",
                                ColumnAlias = LanguageHelper.GetValue(IsDefaultTask_DisplayName),
                                ColumnType = this.IsDefaultTask.GetType().ToString(),
                                NewValue = this.IsDefaultTask.ToString(),
                                OldValue = _origianlTaskDetailInfo.IsDefaultTask.ToString(),
                            });
                        }
                        if (_origianlTaskDetailInfo.IsLocked != this.IsLocked)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsLocked",
                                ColumnAlias = LanguageHelper.GetValue(IsLocked_DisplayName),
                                ColumnType = this.IsLocked.GetType().ToString(),
                                NewValue = this.IsLocked.ToString(),
                                OldValue = _origianlTaskDetailInfo.IsLocked.ToString(),
                            });
                        }
                        // OrderId is inherited and diffed like the rest, so reordering a task is
                        // enough to produce an entry.
                        if (_origianlTaskDetailInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = OrderId.GetType().ToString(),
                                NewValue = OrderId.ToString(),
                                OldValue = _origianlTaskDetailInfo.OrderId.ToString(),
                            });
                        }
                    }
                    // When DetailList ends up empty, for example after an Edit with no changes or
                    // an operation type other than Add, Delete or Edit, the log is dropped by
                    // setting it to null.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        propertyUpdatedLog = null;
                    }
                    else
                    {
                        // Only a kept log is stamped. CreateDate uses local time to the second on
                        // a 24-hour clock, and PrimaryKey is the record's Guid after the edit.
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        propertyUpdatedLog.PrimaryKey = Guid;
                        // The table is named by the literal tbTaskDetail.
                        propertyUpdatedLog.TableName = "tbTaskDetail";
                    }
                }
                // The snapshot is no longer needed once its old values have been copied into the
                // details.
                _origianlTaskDetailInfo = null;
            }

        }
    }
}
