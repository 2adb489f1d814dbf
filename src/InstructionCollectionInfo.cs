/*
 * Holds one instruction collection record (a port reference, a code and a name) and tracks edits
 * to it so that a change log can be built. BeginEdit snapshots the editable fields and opens a
 * LogSettingInfo on the base class with the operation type. CancelEdit writes the snapshot back
 * and drops that log. EndEdit turns the differences into LogSettingDetailInfo rows. The calls are
 * meant to run as BeginEdit followed by either CancelEdit or EndEdit, sharing m_Editing and the
 * snapshot field as their state. Name can also be set through a LanguageInfo record, whose Guid it
 * then holds.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// InstructionCollectionInfo
    /// </summary>
    public class InstructionCollectionInfo : EntityObjectBase
    {
        /// <summary>
        /// True from BeginEdit until the matching CancelEdit or EndEdit. CancelEdit and EndEdit do
        /// nothing while it is false, and BeginEdit does nothing while it is true.
        /// </summary>
        private bool m_Editing;//是否正在编辑
        /// <summary>
        /// Snapshot taken by BeginEdit. CancelEdit reads it to roll back and EndEdit reads it to
        /// find changed fields, and both set it back to null.
        /// </summary>
        private InstructionCollectionInfo _origianlInstructionCollectionInfo;//原始值
        #region Model
        /// <summary>
        /// These are resource keys rather than display text: GridDisplay uses them to title grid
        /// columns, and EndEdit passes them to LanguageHelper.GetValue to fill ColumnAlias on each
        /// log row.
        /// </summary>
        private const string PortGuid_DisplayName = "InstructionCollectionInfo_PortGuid";
        private const string Code_DisplayName = "InstructionCollectionInfo_Code";
        private const string Name_DisplayName = "InstructionCollectionInfo_Name";
        /// <summary>
        /// Key for the BusinessName that EndEdit stamps on the log, which happens only when at
        /// least one detail row was produced.
        /// </summary>
        private const string BusinessName_DisplayName = "InstructionCollectionInfo_BusinessName";
        /// <summary>
        /// Backing field for Name_LanguageInfo. It is not part of the edit snapshot, so CancelEdit
        /// leaves it as it is.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;
        public InstructionCollectionInfo()
        {
            // A new object gets a fresh Guid string, and the string fields start empty rather than
            // null, so the GetType and ToString calls in EndEdit do not meet null for a new
            // object.
            Guid = System.Guid.NewGuid().ToString();
            PortGuid = "";
            Code = "";
            Name = "";
        }

        /// <summary>
        /// 端口
        /// </summary>
        [GridDisplay(DisplayName = PortGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string PortGuid { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }
        /// <summary>
        /// Name_Language
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name_Language
        {
            get
            {
                // With no language record linked, the display text is an empty string, never null.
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
                // Name takes the record's Guid rather than its text, so Name holds a key and
                // Name_Language supplies the readable form. Assigning null clears the record but
                // leaves Name unchanged.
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
            // MemberwiseClone makes a shallow copy, so every reference-type field, such as the
            // language record and the snapshot, is shared with the source, and the m_Editing flag
            // is copied as it stands.
            InstructionCollectionInfo newInstructionCollectionInfo = this.MemberwiseClone() as InstructionCollectionInfo;
            // A new Guid is assigned so the copy does not keep the source's identity.
            newInstructionCollectionInfo.Guid = System.Guid.NewGuid().ToString();
            return newInstructionCollectionInfo;
        }
        public override void BeginEdit(OperationType opertationType)
        {
            // A second BeginEdit while an edit is open is ignored, so the first snapshot and the
            // first operation type stay in force.
            if (!this.m_Editing)
            {
                // The snapshot is built through the normal constructor, which gives it a Guid of
                // its own that the initializer then overwrites with this object's Guid.
                _origianlInstructionCollectionInfo = new InstructionCollectionInfo()
                 {
                     Guid = this.Guid,
                     PortGuid = this.PortGuid,
                     Code = this.Code,
                     Name = this.Name,
                     OrderId = this.OrderId,
                 };
                this.m_Editing = true;
                // The log starts with only the operation type and key. EndEdit later adds the
                // rows, BusinessName, CreateDate and TableName.
                base.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid
                };
            }
        }
        public override void CancelEdit()
        {
            // Calling CancelEdit with no edit open does nothing.
            if (this.m_Editing)
            {
                // Every snapshot field is written back, the Guid included, so a Guid changed
                // during the edit is undone as well.
                this.Guid = this._origianlInstructionCollectionInfo.Guid;
                this.PortGuid = this._origianlInstructionCollectionInfo.PortGuid;
                this.Code = this._origianlInstructionCollectionInfo.Code;
                this.Name = this._origianlInstructionCollectionInfo.Name;
                this.OrderId = this._origianlInstructionCollectionInfo.OrderId;
                this.m_Editing = false;
                this._origianlInstructionCollectionInfo = null;
                // Dropping the log means nothing from a cancelled edit is recorded.
                base.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // The flag is cleared first, so even the early return below ends the edit.
                this.m_Editing = false;
                // If the log was removed after BeginEdit, no rows are built and the method returns
                // here, before the snapshot is cleared at the end.
                if (base.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete record every field, five rows in this class, each with an empty
                // OldValue and the current value as NewValue.
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Add) || base.propertyUpdatedLog.OperationType.Equals(OperationType.Delete))
                {

                    // ColumnType is the runtime type name of the value, which is System.String for
                    // the string fields. A null value in any of these fields would throw
                    // NullReferenceException here, because GetType is called on it.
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
                        ColumnName = "PortGuid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(PortGuid_DisplayName),
                        ColumnType = this.PortGuid.GetType().ToString(),
                        NewValue = this.PortGuid.ToString(),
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
                    // OrderId and OrderId_DisplayName are not declared in this class, so they come
                    // from EntityObjectBase, as do Guid and Guid_DisplayName.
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
                // Edit records only the fields that differ from the snapshot. For example, Code
                // changed from "A" to "B" with everything else equal gives one row, with OldValue
                // "A" and NewValue "B".
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Edit))
                {


                    // String comparison with != is by value, so assigning an equal string does not
                    // count as a change.
                    if (this._origianlInstructionCollectionInfo.Guid != this.Guid)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlInstructionCollectionInfo.Guid.ToString()
                        });
                    }
                    if (this._origianlInstructionCollectionInfo.PortGuid != this.PortGuid)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "PortGuid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(PortGuid_DisplayName),
                            ColumnType = this.PortGuid.GetType().ToString(),
                            NewValue = this.PortGuid.ToString(),
                            OldValue = this._origianlInstructionCollectionInfo.PortGuid.ToString()
                        });
                    }
                    if (this._origianlInstructionCollectionInfo.Code != this.Code)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = this._origianlInstructionCollectionInfo.Code.ToString()
                        });
                    }
                    if (this._origianlInstructionCollectionInfo.Name != this.Name)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = this._origianlInstructionCollectionInfo.Name.ToString()
                        });
                    }
                    if (!this._origianlInstructionCollectionInfo.OrderId.Equals(this.OrderId))
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlInstructionCollectionInfo.OrderId.ToString()
                        });
                    }
                }
                // With no rows the log is discarded. That happens for an Edit that changed
                // nothing, or for any operation type other than Add, Delete or Edit.
                if (base.propertyUpdatedLog.DetailList.Count == 0)
                {
                    base.propertyUpdatedLog = null;
                }
                else
                {
                    base.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is the local time as text, with a four-digit year first and a
                    // 24-hour clock.
                    base.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is set again because the Guid may have changed since BeginEdit
                    // set it.
                    base.propertyUpdatedLog.PrimaryKey = this.Guid;
                    base.propertyUpdatedLog.TableName = "tbInstructionCollection";
                }
                // This path always ends by releasing the snapshot, so a later BeginEdit starts
                // from a fresh one.
                this._origianlInstructionCollectionInfo = null;
            }
        }
        #endregion Model
    }
}
