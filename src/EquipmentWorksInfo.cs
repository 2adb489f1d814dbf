/*
 * Holds one equipment workstation record (type, code, name, IP, port, enabled flag and
 * description) as grid-bound properties, and tracks edits so they can be rolled back or turned
 * into an audit log. A caller opens an edit with BeginEdit, which copies every field into a
 * private snapshot and starts a LogSettingInfo tagged with the operation type. CancelEdit copies
 * the snapshot back and discards that log. EndEdit instead fills the log: every column for Add and
 * Delete, and only columns that differ from the snapshot for Edit. The m_Editing flag ties the
 * three together, so only the first BeginEdit of a session counts, and Cancel or End without a
 * prior Begin does nothing.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 设备工位
    /// </summary>
    public class EquipmentWorksInfo : EntityObjectBase
    {
        #region 字段
        /// <summary>
        /// True between BeginEdit and the matching EndEdit or CancelEdit. Every edit method checks
        /// it first, which turns a repeated BeginEdit, or a stray Cancel or End, into a no-op.
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// Snapshot of the field values taken by BeginEdit. CancelEdit restores from it and EndEdit
        /// diffs against it. CancelEdit and the logging path of EndEdit set it back to null.
        /// </summary>
        EquipmentWorksInfo _origianlEquipmentWorksInfo;
        /// <summary>
        /// Gives every new instance its own GUID string and non-null defaults. The string defaults
        /// matter because EndEdit calls GetType and ToString on Code, Name, IP and Describe, which
        /// would throw NullReferenceException if any of them were null.
        /// </summary>
        public EquipmentWorksInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            WorkstationType = WorkstationType.Normal;
            Code = "";
            Name = "";
            IP = "";
            Port = 0;
            IsEnable = false;
            Describe = "";
        }
        /// <summary>
        /// Each *_DisplayName constant serves twice: as the grid attribute's DisplayName, and as
        /// the key EndEdit passes to LanguageHelper.GetValue for a log column alias. It has to be
        /// const because attribute arguments must be compile-time constants.
        /// </summary>
        private const string WorkstationType_DisplayName = "EquipmentWorksInfo_WorkstationType";
        /// <summary>
        /// Order 1 puts the workstation type in the first grid column, and the other properties
        /// follow with Order 2 to 7 in declaration order.
        /// </summary>
        [GridDisplayAttribute(Order = 1, DisplayName = WorkstationType_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public WorkstationType WorkstationType
        {
            get;
            set;
        }

        private const string Code_DisplayName = "EquipmentWorksInfo_Code";
        [GridDisplayAttribute(Order = 2, DisplayName = Code_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Code
        {
            get;
            set;
        }

        private const string Name_DisplayName = "EquipmentWorksInfo_Name";
        [GridDisplayAttribute(Order = 3, DisplayName = Name_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// IP is kept as free text; nothing in this class parses or validates it before it is
        /// compared or logged.
        /// </summary>
        private const string IP_DisplayName = "EquipmentWorksInfo_IP";
        [GridDisplayAttribute(Order = 4, DisplayName = IP_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string IP
        {
            get;
            set;
        }

        /// <summary>
        /// Port defaults to 0 and is not range-checked here. In the log it goes through
        /// int.ToString, so 502 becomes NewValue "502" with ColumnType "System.Int32".
        /// </summary>
        private const string Port_DisplayName = "EquipmentWorksInfo_Port";
        [GridDisplayAttribute(Order = 5, DisplayName = Port_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public int Port
        {
            get;
            set;
        }

        /// <summary>
        /// New workstations start disabled. The log records the flag through bool.ToString, which
        /// gives "True" or "False".
        /// </summary>
        private const string IsEnable_DisplayName = "EquipmentWorksInfo_IsEnable";
        [GridDisplayAttribute(Order = 6, DisplayName = IsEnable_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public bool IsEnable
        {
            get;
            set;
        }

        private const string Describe_DisplayName = "EquipmentWorksInfo_Describe";
        [GridDisplayAttribute(Order = 7, DisplayName = Describe_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Describe
        {
            get;
            set;
        }

        /// <summary>
        /// Key for the localized business name that EndEdit stamps on a kept log. It carries no
        /// grid attribute because it names the record as a whole rather than a column.
        /// </summary>
        private const string BusinessName_DisplayName = "EquipmentWorksInfo_BusinessName";
        #endregion
        /// <summary>
        /// Makes a shallow copy with MemberwiseClone and then gives it a fresh GUID, so the copy is
        /// a separate record with the same values. Reference-type fields such as the language info
        /// object stay shared with the source rather than duplicated.
        /// </summary>
        public override object Clone()
        {
            EquipmentWorksInfo info = base.MemberwiseClone() as EquipmentWorksInfo;
            // Without this step the clone would carry the source's GUID, which EndEdit later uses
            // as the log's PrimaryKey.
            info.Guid = System.Guid.NewGuid().ToString();
            return info;
        }

        /// <summary>
        /// Starts an edit session. If none is open, it snapshots the current values and creates a
        /// new LogSettingInfo carrying opertationType. A second call before EndEdit or CancelEdit
        /// is ignored, so the first snapshot and operation type stay in force.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // The snapshot's own constructor draws a new GUID, but the initializer overwrites
                // it with this.Guid. The copy therefore matches on Guid unless the live object
                // changes it. Only these nine values are captured; the language info reference is
                // not part of the snapshot.
                _origianlEquipmentWorksInfo = new EquipmentWorksInfo
                {
                    Guid = this.Guid,
                    WorkstationType = this.WorkstationType,
                    Code = this.Code,
                    Name = this.Name,
                    IP = this.IP,
                    Port = this.Port,
                    IsEnable = this.IsEnable,
                    Describe = this.Describe,
                    OrderId = OrderId,
                };

                // The flag is set after the snapshot is assigned, so CancelEdit and EndEdit, which
                // rely on the flag, always find a snapshot to read.
                m_Editing = true;
                // The log starts with only OperationType set. EndEdit later decides whether it is
                // kept and fills in its header properties.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,
                };
            }
        }

        /// <summary>
        /// Rolls back an open session by copying every snapshotted value onto this object. It then
        /// closes the session and drops both the snapshot and the pending log, so nothing from the
        /// aborted edit is reported. It does nothing when no session is open.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                // Guid is restored as well, which undoes any key change made during the edit.
                this.Guid = _origianlEquipmentWorksInfo.Guid;
                this.WorkstationType = _origianlEquipmentWorksInfo.WorkstationType;
                this.Code = _origianlEquipmentWorksInfo.Code;
                this.Name = _origianlEquipmentWorksInfo.Name;
                this.IP = _origianlEquipmentWorksInfo.IP;
                this.Port = _origianlEquipmentWorksInfo.Port;
                this.IsEnable = _origianlEquipmentWorksInfo.IsEnable;
                this.Describe = _origianlEquipmentWorksInfo.Describe;
                this.OrderId = _origianlEquipmentWorksInfo.OrderId;
                m_Editing = false;
                _origianlEquipmentWorksInfo = null;
                // Clearing the log here means a caller that reads propertyUpdatedLog after a
                // cancel finds null rather than a log for the abandoned edit.
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Closes the session and turns it into audit details on propertyUpdatedLog. Add and Delete
        /// log every column with an empty OldValue. Edit logs only columns whose value differs from
        /// the snapshot. If no detail results, the log is set to null; otherwise it is stamped with
        /// business name, time, key and table.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared before any logging, so the session counts as closed even
                // when the early return below is taken.
                m_Editing = false;

                //日志操作
                if (propertyUpdatedLog == null)
                {
                    // This return leaves the snapshot assigned. It stays until the next BeginEdit
                    // replaces it.
                    return;
                }
                else
                {
                    //添加
                    if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        // Add and Delete share this branch. Every column, including the inherited
                        // Guid and OrderId, gets a detail whose NewValue is the current value and
                        // whose OldValue is empty. For a Delete, the values being removed
                        // therefore appear as NewValue.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = "",
                        });
                        // For an enum property, ColumnType is the enum's full type name and
                        // NewValue is the member name from Enum.ToString, for example Normal for a
                        // workstation left at its default type.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "WorkstationType",
                            ColumnAlias = LanguageHelper.GetValue(WorkstationType_DisplayName),
                            ColumnType = this.WorkstationType.GetType().ToString(),
                            NewValue = this.WorkstationType.ToString(),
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
                            ColumnName = "IP",
                            ColumnAlias = LanguageHelper.GetValue(IP_DisplayName),
                            ColumnType = this.IP.GetType().ToString(),
                            NewValue = this.IP.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Port",
                            ColumnAlias = LanguageHelper.GetValue(Port_DisplayName),
                            ColumnType = this.Port.GetType().ToString(),
                            NewValue = this.Port.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsEnable",
                            ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = this.IsEnable.GetType().ToString(),
                            NewValue = this.IsEnable.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Describe",
                            ColumnAlias = LanguageHelper.GetValue(Describe_DisplayName),
                            ColumnType = this.Describe.GetType().ToString(),
                            NewValue = this.Describe.ToString(),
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
                        // Edit branch: each property is compared with its snapshot value, and only
                        // those that differ are logged, with both values. String properties use C#
                        // string equality, so reassigning identical text produces no entry. If
                        // only Port changed from 502 to 503, this branch yields exactly one
                        // detail: ColumnName Port, OldValue "502", NewValue "503".
                        if (_origianlEquipmentWorksInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.Guid.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.WorkstationType != this.WorkstationType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "WorkstationType",
                                ColumnAlias = LanguageHelper.GetValue(WorkstationType_DisplayName),
                                ColumnType = this.WorkstationType.GetType().ToString(),
                                NewValue = this.WorkstationType.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.WorkstationType.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.Code != this.Code)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Code",
                                ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                                ColumnType = this.Code.GetType().ToString(),
                                NewValue = this.Code.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.Code.ToString(),
                            });
                        }
                        // Name_LanguageInfo's setter writes the language entry's Guid into Name.
                        // Picking a different language entry therefore shows up here as a Name
                        // change between two GUID strings.
                        if (_origianlEquipmentWorksInfo.Name != this.Name)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Name",
                                ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                                ColumnType = this.Name.GetType().ToString(),
                                NewValue = this.Name.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.Name.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.IP != this.IP)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IP",
                                ColumnAlias = LanguageHelper.GetValue(IP_DisplayName),
                                ColumnType = this.IP.GetType().ToString(),
                                NewValue = this.IP.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.IP.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.Port != this.Port)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Port",
                                ColumnAlias = LanguageHelper.GetValue(Port_DisplayName),
                                ColumnType = this.Port.GetType().ToString(),
                                NewValue = this.Port.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.Port.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.IsEnable != this.IsEnable)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsEnable",
                                ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                                ColumnType = this.IsEnable.GetType().ToString(),
                                NewValue = this.IsEnable.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.IsEnable.ToString(),
                            });
                        }
                        if (_origianlEquipmentWorksInfo.Describe != this.Describe)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Describe",
                                ColumnAlias = LanguageHelper.GetValue(Describe_DisplayName),
                                ColumnType = this.Describe.GetType().ToString(),
                                NewValue = this.Describe.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.Describe.ToString(),
                            });
                        }
                        // OrderId is inherited but compared like the other fields, so a change in
                        // ordering alone is enough to produce a log entry.
                        if (_origianlEquipmentWorksInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = OrderId.GetType().ToString(),
                                NewValue = OrderId.ToString(),
                                OldValue = _origianlEquipmentWorksInfo.OrderId.ToString(),
                            });
                        }
                    }
                    // An operation type other than Add, Delete or Edit adds nothing above, and
                    // neither does an Edit that changed nothing. When DetailList ends up empty,
                    // the log is discarded by setting it to null.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        propertyUpdatedLog = null;
                    }
                    else
                    {
                        // Header fields are filled only on a log that is kept. CreateDate is local
                        // time formatted to the second on a 24-hour clock, and PrimaryKey is the
                        // record's Guid as it stands after the edit.
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        propertyUpdatedLog.PrimaryKey = Guid;
                        // Identifies the log's table by the literal tbEquipmentWorks.
                        propertyUpdatedLog.TableName = "tbEquipmentWorks";
                    }
                }
                // The snapshot is released once the details hold every old value they need.
                _origianlEquipmentWorksInfo = null;
            }
        }

        #region "多语言"
        /// <summary>
        /// Read-only grid column that shows the localized name. It reuses Name's display key, so
        /// its header text is the same as Name's.
        /// </summary>
        [GridDisplayAttribute(Order = 2, DisplayName = Name_DisplayName, ColumnType = GridColumnType.Text, Visible = true)]
        public string Name_Language
        {
            get
            {
                // Without an attached language entry, the column shows an empty string rather than
                // the raw Name value.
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
        /// Setting a non-null entry also overwrites Name with that entry's Guid, so Name holds the
        /// reference while Name_Language shows the text. Setting null clears the entry but leaves
        /// Name as it was.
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
    }
}
