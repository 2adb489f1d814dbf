/*
 * Holds one name/value entry that belongs to a parent setting through FuncSettingGuid, and keeps
 * an audit log of changes to it. An edit runs BeginEdit, then property changes, then EndEdit or
 * CancelEdit. BeginEdit copies the current values into a private snapshot and opens a
 * LogSettingInfo with the given operation type. CancelEdit writes the snapshot back. EndEdit turns
 * the difference between snapshot and current values into LogSettingDetailInfo rows. The m_Editing
 * flag makes a repeated BeginEdit keep the first snapshot and makes CancelEdit and EndEdit do
 * nothing outside an edit; the result stays in the inherited propertyUpdatedLog, or null when
 * nothing was recorded.
 */
using System;
using System.Data;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    [Serializable]
    public class FuncSettingDetailInfo : EntityObjectBase
    {
        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit; it keeps a second BeginEdit from
        /// replacing the first snapshot during an open edit.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Values as they were at BeginEdit; CancelEdit restores from it and EndEdit compares
        /// against it, and both set it back to null when they finish.
        /// </summary>
        private FuncSettingDetailInfo _origianlFuncSettingDetailInfo;

        /// <summary>
        /// These are resource keys, not display text: EndEdit passes them to
        /// LanguageHelper.GetValue to get each log row's column alias, and the GridDisplay
        /// attributes carry them as DisplayName.
        /// </summary>
        private const string FuncSettingGuid_DisplayName = "FuncSettingDetailInfo_FuncSettingGuid";

        private const string Code_DisplayName = "FuncSettingDetailInfo_Code";
        private const string Name_DisplayName = "FuncSettingDetailInfo_Name";
        private const string Value_DisplayName = "FuncSettingDetailInfo_Value";
        /// <summary>
        /// Key for the localized business name that EndEdit stamps only on a log that has rows.
        /// </summary>
        private const string BusinessName_DisplayName = "FuncSettingDetailInfo_BusinessName";


        /// <summary>
        /// A new instance gets a fresh GUID string as its key and empty strings instead of null;
        /// EndEdit calls GetType and ToString on these values, so they must not be null when it
        /// runs.
        /// </summary>
        public FuncSettingDetailInfo()
        {
            Guid =  System.Guid.NewGuid().ToString();
            FuncSettingGuid = "";
            Code = "";
            Name = "";
            Value = "";
        }

        /// <summary>
        /// Code is optional and defaults to empty; because the parameters share the property names,
        /// the this. prefix is what routes each value to its property, and arguments are stored as
        /// given.
        /// </summary>
        public FuncSettingDetailInfo(string FuncSettingGuid, string Name, string Value, string Code = "")
        {
            Guid = System.Guid.NewGuid().ToString();
            this.FuncSettingGuid = FuncSettingGuid;
            this.Code = Code;
            this.Name = Name;
            this.Value = Value;
        }

        /// <summary>
        /// The Order values 1 to 4 set the grid column sequence: parent GUID, Code, Name, Value.
        /// </summary>
        [GridDisplay(DisplayName = FuncSettingGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string FuncSettingGuid { get; set; }

        [GridDisplay(DisplayName = Code_DisplayName, Order = 2, Visible = true, ColumnType =  GridColumnType.Text)]
        public string Code { get; set; }

        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType =  GridColumnType.Text)]
        public string Name { get; set; }

        [GridDisplay(DisplayName = Value_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string Value { get; set; }

        /// <summary>
        /// MemberwiseClone is a shallow field copy, so the copy also carries the edit flag,
        /// snapshot and log reference of this object; only Guid is replaced, which makes the copy a
        /// distinct record.
        /// </summary>
        public override object Clone()
        {
            FuncSettingDetailInfo info = this.MemberwiseClone() as FuncSettingDetailInfo;
            info.Guid = System.Guid.NewGuid().ToString();
            return info;
        }

        /// <summary>
        /// The snapshot is taken only when no edit is open; opertationType chooses the branch in
        /// EndEdit, where Add and Delete log every column and Edit logs only changed ones.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot is built with the parameterless constructor, whose new Guid is at
                // once overwritten with this object's Guid; the inherited OrderId is captured as
                // well.
                this._origianlFuncSettingDetailInfo = new FuncSettingDetailInfo()
                {
                    Guid = this.Guid,
                    FuncSettingGuid = this.FuncSettingGuid,
                    Code = this.Code,
                    Name = this.Name,
                    Value = this.Value,
                    OrderId = this.OrderId
                };
                m_Editing = true;
                // A fresh log replaces anything left in propertyUpdatedLog by an earlier edit.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }

        /// <summary>
        /// Restores all six captured values, Guid included, and drops both snapshot and log, so an
        /// EndEdit called afterwards finds m_Editing false and adds nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = this._origianlFuncSettingDetailInfo.Guid;
                this.FuncSettingGuid = this._origianlFuncSettingDetailInfo.FuncSettingGuid;
                this.Code = this._origianlFuncSettingDetailInfo.Code;
                this.Name = this._origianlFuncSettingDetailInfo.Name;
                this.Value = this._origianlFuncSettingDetailInfo.Value;
                this.OrderId = this._origianlFuncSettingDetailInfo.OrderId;

                m_Editing = false;
                this._origianlFuncSettingDetailInfo = null;
                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Example for Edit: Name goes from "A" to "B" and nothing else changes, so a single row is
        /// added with OldValue "A", NewValue "B" and ColumnType "System.String", and the log is
        /// kept and stamped; with no changes the row count stays 0 and the log becomes null.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared first, so the edit ends even on the early return below.
                m_Editing = false;
                // With no log there is nothing to fill; this path returns before the snapshot is
                // released.
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete record all six columns with an empty OldValue and the current
                // value as NewValue, in the order Guid, FuncSettingGuid, Code, Name, Value,
                // OrderId.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add ||

                this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {

                    // Guid_DisplayName, OrderId_DisplayName, Guid and OrderId are not declared in
                    // this class and are inherited from EntityObjectBase.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "FuncSettingGuid",
                        ColumnAlias = LanguageHelper.GetValue(FuncSettingGuid_DisplayName),
                        ColumnType = this.FuncSettingGuid.GetType().ToString(),
                        NewValue = this.FuncSettingGuid.ToString(),
                        OldValue = ""
                    }); 
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Code",
                        ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                        ColumnType = this.Code.GetType().ToString(),
                        NewValue = this.Code.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Name",
                        ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                        ColumnType = this.Name.GetType().ToString(),
                        NewValue = this.Name.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Value",
                        ColumnAlias = LanguageHelper.GetValue(Value_DisplayName),
                        ColumnType = this.Value.GetType().ToString(),
                        NewValue = this.Value.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = ""
                    });
                }

                // Edit adds a row only for a value that differs from the snapshot; string != is
                // ordinal and case-sensitive, so "abc" against "ABC" counts as a change. Any
                // operation type other than Add, Delete or Edit adds no row and so ends with a
                // null log.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // Guid differs here only if it was reassigned during the edit.
                    if (this._origianlFuncSettingDetailInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.Guid.ToString()
                        });
                    }
                    if (this._origianlFuncSettingDetailInfo.FuncSettingGuid != this.FuncSettingGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "FuncSettingGuid",
                            ColumnAlias = LanguageHelper.GetValue(FuncSettingGuid_DisplayName),
                            ColumnType = this.FuncSettingGuid.GetType().ToString(),
                            NewValue = this.FuncSettingGuid.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.FuncSettingGuid.ToString()
                        });
                    }
                    if (this._origianlFuncSettingDetailInfo.Code != this.Code)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.Code.ToString()
                        });
                    }
                    if (this._origianlFuncSettingDetailInfo.Name != this.Name)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.Name.ToString()
                        });
                    }
                    if (this._origianlFuncSettingDetailInfo.Value != this.Value)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Value",
                            ColumnAlias = LanguageHelper.GetValue(Value_DisplayName),
                            ColumnType = this.Value.GetType().ToString(),
                            NewValue = this.Value.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.Value.ToString()
                        });
                    }
                    if (this._origianlFuncSettingDetailInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlFuncSettingDetailInfo.OrderId.ToString()
                        });
                    }
                }

                // A log with no rows is dropped instead of being kept empty.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    // Stamped only on a kept log: localized business name, local time as text in
                    // year-month-day 24-hour form, this record's current Guid as primary key, and
                    // the fixed table name.
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbFuncSettingDetail";
                }
                // Releasing the snapshot lets the next BeginEdit take a fresh one.
                this._origianlFuncSettingDetailInfo = null;
            }
        }

        /// <summary>
        /// Copies Code, Value, Name and OrderId from another FuncSettingDetailInfo; Guid and
        /// FuncSettingGuid stay unchanged, and a null argument or one of another type leaves this
        /// object untouched.
        /// </summary>
        public override void SetValue(EntityObjectBase entity)
        {
            FuncSettingDetailInfo info = entity as FuncSettingDetailInfo;
            if (info != null)
            {
                this.Code = info.Code;
                this.Value = info.Value;
                this.Name = info.Name;
                this.OrderId = info.OrderId;
            }
        }
    }
}
