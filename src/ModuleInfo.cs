/*
 * Holds one module record (code, name and an enabled flag) and tracks edits to it so that a change
 * log can be built. BeginEdit snapshots the editable fields and opens a LogSettingInfo with the
 * operation type. CancelEdit restores the snapshot and drops the log. EndEdit writes
 * LogSettingDetailInfo rows for every field on Add or Delete, or for changed fields on Edit, and
 * then fills in the log's table name and time. m_Editing and the snapshot are the shared state,
 * and the calls are meant to run as BeginEdit followed by either CancelEdit or EndEdit.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// ModuleInfo
    /// </summary>
    public class ModuleInfo : EntityObjectBase
    {
        /// <summary>
        /// True between BeginEdit and the matching CancelEdit or EndEdit, and it gates all three
        /// methods.
        /// </summary>
        private bool m_Editing;//是否正在编辑
        /// <summary>
        /// Snapshot made by BeginEdit, used by CancelEdit to roll back and by EndEdit to find
        /// changes, and set back to null by both.
        /// </summary>
        private ModuleInfo _origianlModuleInfo;//原始值
        #region Model
        /// <summary>
        /// These are resource keys used for grid column titles and, through
        /// LanguageHelper.GetValue, for each log row's ColumnAlias.
        /// </summary>
        private const string Code_DisplayName = "ModuleInfo_Code";
        private const string Name_DisplayName = "ModuleInfo_Name";
        private const string IsEnable_DisplayName = "ModuleInfo_IsEnable";
        /// <summary>
        /// Key for the log's BusinessName, looked up only when EndEdit keeps the log.
        /// </summary>
        private const string BusinessName_DisplayName = "ModuleInfo_BusinessName";
        /// <summary>
        /// Backing field for Name_LanguageInfo. It is not in the edit snapshot, so CancelEdit does
        /// not restore it.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;
        public ModuleInfo()
        {
            // Each object gets its own Guid, and the string fields start empty rather than null,
            // so EndEdit's GetType and ToString calls on a new object have values to work on.
            Guid = System.Guid.NewGuid().ToString();
            Code = "";
            Name = "";
            // A new module starts disabled, which EndEdit logs as "False".
            IsEnable = false;
        }

        /// <summary>
        /// 编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        [GridDisplay(DisplayName = IsEnable_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public bool IsEnable { get; set; }
        /// <summary>
        /// Name_Language
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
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
                // Assigning a record sets Name to the record's Guid, so Name holds a key and
                // Name_Language the text. Assigning null keeps the current Name.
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
            // language record and any open snapshot, and copies m_Editing as it stands.
            ModuleInfo newModuleInfo = this.MemberwiseClone() as ModuleInfo;
            // Only the Guid is replaced, so the copy gets its own identity.
            newModuleInfo.Guid = System.Guid.NewGuid().ToString();
            return newModuleInfo;
        }
        public override void BeginEdit(OperationType opertationType)
        {
            // A repeated BeginEdit during an open edit is ignored, so the first snapshot and
            // operation type are kept.
            if (!this.m_Editing)
            {
                // The snapshot's constructor generates a Guid of its own, which the initializer
                // then replaces with this object's Guid.
                _origianlModuleInfo = new ModuleInfo()
                 {
                     Guid = this.Guid,
                     Code = this.Code,
                     Name = this.Name,
                     IsEnable = this.IsEnable,
                     OrderId = this.OrderId,
                 };
                this.m_Editing = true;
                // The log carries only the operation type and key until EndEdit adds rows and the
                // other fields.
                base.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid
                };
            }
        }
        public override void CancelEdit()
        {
            // Without an open edit, CancelEdit changes nothing.
            if (this.m_Editing)
            {
                // All snapshot fields are written back, Guid included.
                this.Guid = this._origianlModuleInfo.Guid;
                this.Code = this._origianlModuleInfo.Code;
                this.Name = this._origianlModuleInfo.Name;
                this.IsEnable = this._origianlModuleInfo.IsEnable;
                this.OrderId = this._origianlModuleInfo.OrderId;
                this.m_Editing = false;
                this._origianlModuleInfo = null;
                // Dropping the log means a cancelled edit records nothing.
                base.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // The flag is cleared first, so the early return below still closes the edit.
                this.m_Editing = false;
                // If the log was removed after BeginEdit, no rows are built and the snapshot is
                // left as it is.
                if (base.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete log all five fields with an empty OldValue, whatever the values
                // were before.
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Add) || base.propertyUpdatedLog.OperationType.Equals(OperationType.Delete))
                {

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
                    // For the flag, ColumnType is System.Boolean and NewValue is "True" or
                    // "False".
                    base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = base.propertyUpdatedLog.Guid,
                        ColumnName = "IsEnable",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnable_DisplayName),
                        ColumnType = this.IsEnable.GetType().ToString(),
                        NewValue = this.IsEnable.ToString(),
                        OldValue = ""
                    });
                    // OrderId and its display key come from EntityObjectBase, since this class
                    // does not declare them.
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
                // Edit logs only fields that differ from the snapshot, and each row carries both
                // the old and the new value.
                if (base.propertyUpdatedLog.OperationType.Equals(OperationType.Edit))
                {


                    if (this._origianlModuleInfo.Guid != this.Guid)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlModuleInfo.Guid.ToString()
                        });
                    }
                    // The string comparison is by content, so reassigning an equal string adds no
                    // row.
                    if (this._origianlModuleInfo.Code != this.Code)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = this._origianlModuleInfo.Code.ToString()
                        });
                    }
                    if (this._origianlModuleInfo.Name != this.Name)
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = this._origianlModuleInfo.Name.ToString()
                        });
                    }
                    // Turning a module on gives one row, with OldValue "False" and NewValue
                    // "True".
                    if (!this._origianlModuleInfo.IsEnable.Equals(this.IsEnable))
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "IsEnable",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = this.IsEnable.GetType().ToString(),
                            NewValue = this.IsEnable.ToString(),
                            OldValue = this._origianlModuleInfo.IsEnable.ToString()
                        });
                    }
                    if (!this._origianlModuleInfo.OrderId.Equals(this.OrderId))
                    {
                        base.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = base.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlModuleInfo.OrderId.ToString()
                        });
                    }
                }
                // An Edit with no changes, or any operation type other than Add, Delete or Edit,
                // leaves no rows, and the log is dropped.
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
                    // The key is set again because Guid may have changed since BeginEdit.
                    base.propertyUpdatedLog.PrimaryKey = this.Guid;
                    base.propertyUpdatedLog.TableName = "tbModule";
                }
                // The snapshot is released so the next BeginEdit takes a fresh one.
                this._origianlModuleInfo = null;
            }
        }
        #endregion Model
    }
}
