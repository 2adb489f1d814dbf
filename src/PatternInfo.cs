/*
 * Holds one image-processing pattern record (code, name and enabled flag) and tracks its edits so
 * a change log can be built. BeginEdit copies the editable fields into a private snapshot and
 * opens a LogSettingInfo with the operation type. CancelEdit copies the snapshot back, while
 * EndEdit turns the difference between snapshot and current values into LogSettingDetailInfo rows.
 * The m_Editing flag and the snapshot are shared by these three methods, so a session runs as
 * BeginEdit followed by one CancelEdit or EndEdit. The record's display name can come from an
 * attached LanguageInfo whose Guid is stored in Name.
 */
using System;
using System.ComponentModel;
using System.Data;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 图像处理算法
    /// </summary>
    public class PatternInfo : EntityObjectBase
    {
        /// <summary>
        /// True between BeginEdit and the next CancelEdit or EndEdit. Each edit method checks it
        /// first, so a repeated BeginEdit keeps the first snapshot and a stray CancelEdit or
        /// EndEdit does nothing.
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// Snapshot of Guid, Code, Name, OrderId and IsEnabled taken in BeginEdit. EndEdit compares
        /// against it, and CancelEdit restores from it.
        /// </summary>
        PatternInfo _origianlPatternInfo;

        /// <summary>
        /// Resource keys passed to LanguageHelper.GetValue for grid headers and log column aliases;
        /// Name_DisplayName serves both Name and Name_Language.
        /// </summary>
        private const string Code_DisplayName = "PatternInfo_Code";
        private const string Name_DisplayName = "PatternInfo_Name";
        private const string IsEnabled_DisplayName = "PatternInfo_IsEnabled";
        private const string BusinessName_DisplayName = "PatternInfo_BusinessName";

        public PatternInfo()
            : base()
        {
            // Each new instance gets a fresh Guid string, and the text fields start as empty
            // strings rather than null, so the ToString calls in EndEdit have a value to work on.
            Guid = System.Guid.NewGuid().ToString();
            Code = "";
            Name = "";
            IsEnabled = false;
        }
        /// <summary>
        /// 图像处理算法编号
        /// </summary>
        [GridDisplayAttribute(DisplayName = Code_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String Code { get; set; }
        /// <summary>
        /// 图像处理算法名称
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public String Name { get; set; }
        /// <summary>
        /// 是否启用图像处理算法
        /// </summary>
        [GridDisplayAttribute(DisplayName = IsEnabled_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Read-only display column for the localized name; it shares the Name resource key but
        /// comes after Name in grid order.
        /// </summary>
        [GridDisplayAttribute(DisplayName = Name_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public string Name_Language
        {
            get
            {
                // With no LanguageInfo attached, the display text is an empty string rather than
                // the raw Name value.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                return this.Name_LanguageInfo.GetName();
            }
        }
        /// <summary>
        /// Backing field for Name_LanguageInfo. It is not part of the edit snapshot, so CancelEdit
        /// does not restore it.
        /// </summary>
        LanguageInfo _name_LanguageInfo;
        public LanguageInfo Name_LanguageInfo
        {
            get
            {
                return _name_LanguageInfo;
            }
            set
            {
                _name_LanguageInfo = value;
                // Attaching a LanguageInfo overwrites Name with that entry's Guid, so Name serves
                // as the key to the localized text. Assigning null leaves Name unchanged.
                if (value != null)
                {
                    this.Name = value.Guid;
                }
            }
        }

        /// <summary>
        /// Produces a copy with a new Guid, so the copy is a distinct record carrying the same
        /// field values.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies every field, including m_Editing, the snapshot reference and
            // the pending log, so a clone taken during an edit carries that edit state.
            PatternInfo item = this.MemberwiseClone() as PatternInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            if (this.Name_LanguageInfo != null)
            {
                // The LanguageInfo is cloned rather than shared. Going through the setter also
                // rewrites item.Name to the cloned entry's Guid.
                item.Name_LanguageInfo = this.Name_LanguageInfo.Clone() as LanguageInfo;
            }
            return item;
        }

        #region EntityObjectBase

        /// <summary>
        /// Starts an edit session. The operation type chosen here decides in EndEdit whether all
        /// fields are logged or only the changed ones.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (m_Editing == false)
            {
                // OrderId comes from the base class and is copied along with the local fields so
                // it can be restored and compared too.
                _origianlPatternInfo = new PatternInfo
                {
                    Guid = this.Guid,
                    Code = this.Code,
                    Name = this.Name,
                    OrderId = this.OrderId,
                    IsEnabled = this.IsEnabled
                };

                m_Editing = true;
                // The log is keyed by the current Guid here and keyed again in EndEdit, in case
                // Guid changed during the edit.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = Guid
                };

            }
        }
        /// <summary>
        /// Rolls back every snapshotted field and discards both snapshot and pending log, which
        /// leaves the object ready for a new BeginEdit.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                this.Guid = _origianlPatternInfo.Guid;
                this.Code = _origianlPatternInfo.Code;
                this.Name = _origianlPatternInfo.Name;
                this.OrderId = _origianlPatternInfo.OrderId;
                this.IsEnabled = _origianlPatternInfo.IsEnabled;

                m_Editing = false;
                _origianlPatternInfo = null;
                this.propertyUpdatedLog = null;
            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared before any early return, so the session ends even when there
                // is no log to fill.
                m_Editing = false;

                if (this.propertyUpdatedLog == null)
                {
                    return;
                }

                // For Add and Delete all five fields are written with their current values and an
                // empty OldValue.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add
                    || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Code",
                        ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                        ColumnType = Code.GetType().ToString(),
                        NewValue = Code.ToString(),
                        OldValue = ""
                    });

                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Name",
                        ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                        ColumnType = Name.GetType().ToString(),
                        NewValue = Name.ToString(),
                        OldValue = ""
                    });

                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = OrderId.ToString(),
                        OldValue = ""
                    });

                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "IsEnabled",
                        ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                        ColumnType = this.IsEnabled.GetType().ToString(),
                        NewValue = IsEnabled.ToString(),
                        OldValue = ""
                    });
                }

                // For Edit, only fields whose current value differs from the snapshot produce a
                // row. For example, if Code changed from "A1" to "A2" and nothing else changed,
                // the result is one row with ColumnName "Code", NewValue "A2" and OldValue "A1".
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlPatternInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlPatternInfo.Guid.ToString()
                        });
                    }
                    if (_origianlPatternInfo.Code != this.Code)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = Code.GetType().ToString(),
                            NewValue = Code.ToString(),
                            OldValue = _origianlPatternInfo.Code.ToString()
                        });
                    }
                    if (_origianlPatternInfo.Name != this.Name)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = Name.GetType().ToString(),
                            NewValue = Name.ToString(),
                            OldValue = _origianlPatternInfo.Name.ToString()
                        });
                    }
                    if (_origianlPatternInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlPatternInfo.OrderId.ToString()
                        });
                    }
                    if (_origianlPatternInfo.IsEnabled != this.IsEnabled)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "IsEnabled",
                            ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                            ColumnType = this.IsEnabled.GetType().ToString(),
                            NewValue = IsEnabled.ToString(),
                            OldValue = _origianlPatternInfo.IsEnabled.ToString()
                        });
                    }
                }

                // The list stays empty for any operation type other than Add, Delete or Edit, and
                // for an Edit with no changes. In that case the log is dropped so nothing is
                // recorded for this session.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    // A non-empty log gets its business name, a local timestamp in "yyyy-MM-dd
                    // HH:mm:ss" form, the current Guid as key and the table name "tbPattern".
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = Guid;
                    this.propertyUpdatedLog.TableName = "tbPattern";
                }
                // The snapshot is cleared only on the path that reaches this line. The early
                // return above leaves it in place until the next BeginEdit replaces it.
                _origianlPatternInfo = null;
            }
        }
        /// <summary>
        /// Treats two records as equal when Guid, Name, IsEnabled and OrderId all match; Code is
        /// not compared.
        /// </summary>
        public override bool AreEqual(object obj)
        {
            PatternInfo info = obj as PatternInfo;
            if (info.Guid == this.Guid
                && info.Name == this.Name
                && info.IsEnabled == this.IsEnabled
                && info.OrderId == this.OrderId)
            {
                return true;
            }
            return false;
        }

        #endregion

        
    }
}
