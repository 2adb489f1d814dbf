/*
 * Holds one instruction record (the collection it belongs to, its code, name, value, instruction
 * type and description) and tracks edits to it so that a change log can be built. BeginEdit
 * snapshots the fields and the linked language record, and opens a LogSettingInfo with the
 * operation type. CancelEdit restores all of them and drops the log. EndEdit compares against the
 * snapshot and writes one LogSettingDetailInfo per field for Add or Delete, or one per changed
 * field for Edit. The calls share m_Editing and the snapshot and are meant to run as BeginEdit
 * followed by either CancelEdit or EndEdit.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// InstructionInfo
    /// </summary>
    public class InstructionInfo : EntityObjectBase
    {
        /// <summary>
        /// True from BeginEdit until the matching CancelEdit or EndEdit. BeginEdit is skipped while
        /// it is true, and the other two methods are skipped while it is false.
        /// </summary>
        private bool m_Editing;//是否正在编辑
        /// <summary>
        /// Snapshot that BeginEdit fills. CancelEdit copies it back and EndEdit diffs against it,
        /// and each of them then sets it to null.
        /// </summary>
        private InstructionInfo _origianlInstructionInfo;//原始值
        #region Model
        /// <summary>
        /// These are resource keys used for the grid column titles and, through
        /// LanguageHelper.GetValue, for the ColumnAlias of each log row. They are not display text
        /// themselves.
        /// </summary>
        private const string CollectionGuid_DisplayName = "InstructionInfo_CollectionGuid";
        private const string Code_DisplayName = "InstructionInfo_Code";
        private const string Name_DisplayName = "InstructionInfo_Name";
        private const string Value_DisplayName = "InstructionInfo_Value";
        private const string InstructionType_DisplayName = "InstructionInfo_InstructionType";
        private const string Description_DisplayName = "InstructionInfo_Description";
        /// <summary>
        /// Key for the log's BusinessName, which is looked up only when EndEdit keeps the log.
        /// </summary>
        private const string BusinessName_DisplayName = "InstructionInfo_BusinessName";
        /// <summary>
        /// Backing field for Name_LanguageInfo. BeginEdit and CancelEdit read and write it
        /// directly, without going through the property.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;
        public InstructionInfo()
        {
            // A fresh Guid per object, and empty strings rather than null, mean EndEdit's GetType
            // and ToString calls on a new object have a value to work on.
            Guid = System.Guid.NewGuid().ToString();
            CollectionGuid = "";
            Code = "";
            Name = "";
            Value = "";
            // A new instruction is of type Execute until changed. EndEdit logs enum values by
            // member name, so this default appears as "Execute".
            InstructionType = Entity.InstructionType.Execute;
            Description = "";
        }

        /// <summary>
        /// 所属集合
        /// </summary>
        [GridDisplay(DisplayName = CollectionGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string CollectionGuid { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }

        /// <summary>
        /// 命令
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        [GridDisplay(DisplayName = Value_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string Value { get; set; }

        /// <summary>
        /// 指令类型
        /// </summary>
        [GridDisplay(DisplayName = InstructionType_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public InstructionType InstructionType { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        [GridDisplay(DisplayName = Description_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string Description { get; set; }
        /// <summary>
        /// Name_Language
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name_Language
        {
            get
            {
                // With no language record the display text is an empty string, never null.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                return Name_LanguageInfo.GetName();
            }
        }
        /// <summary>
        /// Name_LanguageInfo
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
                // Assigning a record makes Name hold that record's Guid, not its text;
                // Name_Language gives the readable form. Assigning null clears the record but
                // keeps the current Name.
                if (value != null)
                {
                    Name = value.Guid;
                }
            }
        }
        /// <summary>
        /// Clone
        /// </summary>
        public override object Clone()
        {
            // The shallow copy shares every reference-type field with the source, including the
            // language record and the snapshot, and copies the m_Editing flag as it stands.
            InstructionInfo newInstructionInfo = this.MemberwiseClone() as InstructionInfo;
            // Only the Guid is renewed, so the copy has its own identity and the same field values
            // as the source.
            newInstructionInfo.Guid = System.Guid.NewGuid().ToString();
            return newInstructionInfo;
        }
        public override void BeginEdit(OperationType opertationType)
        {
            // While an edit is open a repeated call is ignored, keeping the first snapshot and the
            // first operation type.
            if (!this.m_Editing)
            {
                // All eight editable fields are copied, and the language record into its field,
                // so that its setter does not overwrite Name; cancel rolls both back.
                _origianlInstructionInfo = new InstructionInfo()
                 {
                     _name_LanguageInfo = this._name_LanguageInfo,
                     Guid = this.Guid,
                     CollectionGuid = this.CollectionGuid,
                     Code = this.Code,
                     Name = this.Name,
                     Value = this.Value,
                     InstructionType = this.InstructionType,
                     Description = this.Description,
                     OrderId = this.OrderId,
                 };
                // The flag is set after the snapshot exists, so CancelEdit and EndEdit never see
                // an open edit without one.
                this.m_Editing = true;
                // Only the operation type and key are set now. EndEdit adds the detail rows and
                // the remaining log fields.
                base.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid
                };
            }
        }
        public override void CancelEdit()
        {
            // With no edit open, CancelEdit has no effect.
            if (this.m_Editing)
            {
                // Every field in the snapshot is written back, Guid included, so a Guid changed
                // during the edit is reverted too.
                this.Guid = this._origianlInstructionInfo.Guid;
                this.CollectionGuid = this._origianlInstructionInfo.CollectionGuid;
                this.Code = this._origianlInstructionInfo.Code;
                this.Name = this._origianlInstructionInfo.Name;
                this.Value = this._origianlInstructionInfo.Value;
                this.InstructionType = this._origianlInstructionInfo.InstructionType;
                this.Description = this._origianlInstructionInfo.Description;
                this.OrderId = this._origianlInstructionInfo.OrderId;
                // The record is restored after Name and without the setter, so Name stays exactly
                // as snapshotted even when the restored record's Guid differs from it.
                this._name_LanguageInfo = this._origianlInstructionInfo._name_LanguageInfo;
                this.m_Editing = false;
                this._origianlInstructionInfo = null;
                // Dropping the log means a cancelled edit leaves no trace.
                base.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // Clearing the flag first means the early return below still closes the edit.
                this.m_Editing = false;
                // If the log was removed after BeginEdit, the method returns here with no rows,
                // before the snapshot is released at the end.
                if (base.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete log all eight fields unconditionally, each with an empty OldValue
                // and the current value as NewValue.
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Add) || base.propertyUpdatedLog.OperationType.Equals(OperationType.Delete))
                {

                    // ColumnType holds the value's runtime type name, for example System.String. A
                    // field set to null would throw NullReferenceException here, because GetType
                    // and ToString are called on it.
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = ""
                    });
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "CollectionGuid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(CollectionGuid_DisplayName),
                        ColumnType = this.CollectionGuid.GetType().ToString(),
                        NewValue = this.CollectionGuid.ToString(),
                        OldValue = ""
                    });
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "Code",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                        ColumnType = this.Code.GetType().ToString(),
                        NewValue = this.Code.ToString(),
                        OldValue = ""
                    });
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "Name",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName),
                        ColumnType = this.Name.GetType().ToString(),
                        NewValue = this.Name.ToString(),
                        OldValue = ""
                    });
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "Value",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Value_DisplayName),
                        ColumnType = this.Value.GetType().ToString(),
                        NewValue = this.Value.ToString(),
                        OldValue = ""
                    });
                    // For the enum, ColumnType is the enum's full type name and NewValue is the
                    // member name, for example "Execute".
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "InstructionType",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(InstructionType_DisplayName),
                        ColumnType = this.InstructionType.GetType().ToString(),
                        NewValue = this.InstructionType.ToString(),
                        OldValue = ""
                    });
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "Description",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Description_DisplayName),
                        ColumnType = this.Description.GetType().ToString(),
                        NewValue = this.Description.ToString(),
                        OldValue = ""
                    });
                    // OrderId and its display key are not declared here, so they come from
                    // EntityObjectBase, as do Guid and Guid_DisplayName.
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = ""
                    });
                }
                // Edit logs only the fields that differ from the snapshot. For example, changing
                // Value from "1" to "2" and nothing else gives one row, with OldValue "1" and
                // NewValue "2".
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Edit))
                {


                    // The string fields are compared with !=, which compares contents, so
                    // reassigning an equal string does not produce a row.
                    if (this._origianlInstructionInfo.Guid != this.Guid)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlInstructionInfo.Guid.ToString()
                        });
                    }
                    if (this._origianlInstructionInfo.CollectionGuid != this.CollectionGuid)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "CollectionGuid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(CollectionGuid_DisplayName),
                            ColumnType = this.CollectionGuid.GetType().ToString(),
                            NewValue = this.CollectionGuid.ToString(),
                            OldValue = this._origianlInstructionInfo.CollectionGuid.ToString()
                        });
                    }
                    if (this._origianlInstructionInfo.Code != this.Code)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = this._origianlInstructionInfo.Code.ToString()
                        });
                    }
                    if (this._origianlInstructionInfo.Name != this.Name)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = this._origianlInstructionInfo.Name.ToString()
                        });
                    }
                    if (this._origianlInstructionInfo.Value != this.Value)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Value",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Value_DisplayName),
                            ColumnType = this.Value.GetType().ToString(),
                            NewValue = this.Value.ToString(),
                            OldValue = this._origianlInstructionInfo.Value.ToString()
                        });
                    }
                    // The enum is compared with Equals, by value. A change from Execute to another
                    // member gives a row whose OldValue is "Execute".
                    if (!this._origianlInstructionInfo.InstructionType.Equals(this.InstructionType))
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "InstructionType",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(InstructionType_DisplayName),
                            ColumnType = this.InstructionType.GetType().ToString(),
                            NewValue = this.InstructionType.ToString(),
                            OldValue = this._origianlInstructionInfo.InstructionType.ToString()
                        });
                    }
                    if (this._origianlInstructionInfo.Description != this.Description)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Description",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Description_DisplayName),
                            ColumnType = this.Description.GetType().ToString(),
                            NewValue = this.Description.ToString(),
                            OldValue = this._origianlInstructionInfo.Description.ToString()
                        });
                    }
                    if (!this._origianlInstructionInfo.OrderId.Equals(this.OrderId))
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlInstructionInfo.OrderId.ToString()
                        });
                    }
                }
                // No rows means the log is dropped. That happens for an Edit with no changes, or
                // for an operation type other than Add, Delete or Edit.
                if (base.propertyUpdatedLog.DetailList.Count == 0)
                {
                    base.propertyUpdatedLog = null;
                }
                else
                {
                    // BusinessName, CreateDate, PrimaryKey and TableName are filled only when the
                    // log is kept.
                    base.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is the local time as text, with a four-digit year first and a
                    // 24-hour clock.
                    base.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The key is refreshed because Guid may have been changed during the edit.
                    base.propertyUpdatedLog.PrimaryKey = this.Guid;
                    base.propertyUpdatedLog.TableName = "tbInstruction";
                }
                // The snapshot is released so the next BeginEdit takes a fresh one.
                this._origianlInstructionInfo = null;
            }
        }
        #endregion Model
    }
}
