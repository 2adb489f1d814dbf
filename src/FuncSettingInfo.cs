/*
 * Holds a setting header made of Key, Code and Name, which can also carry a list of
 * FuncSettingDetailInfo entries, and keeps an audit log of changes to its own scalar columns. An
 * edit runs BeginEdit, changes, then EndEdit or CancelEdit. BeginEdit snapshots Guid, Key, Code,
 * Name and OrderId, CancelEdit restores them, and EndEdit compares them with current values to
 * fill the inherited propertyUpdatedLog for table tbFuncSetting. FuncSettingDetailList is not part
 * of the snapshot, the comparison or SetValue, so changes to it are neither undone nor logged
 * here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    [Serializable]
    public class FuncSettingInfo : EntityObjectBase
    {
        /// <summary>
        /// Set by BeginEdit and cleared by EndEdit or CancelEdit; while it is true a further
        /// BeginEdit keeps the existing snapshot.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Snapshot used by CancelEdit to restore and by EndEdit to find changed columns; both set
        /// it back to null when they finish.
        /// </summary>
        private FuncSettingInfo _origianlFuncSettingInfo;

        /// <summary>
        /// Resource keys, looked up through LanguageHelper.GetValue for log column aliases and
        /// given to GridDisplay as DisplayName.
        /// </summary>
        private const string Key_DisplayName = "FuncSettingInfo_Key";
        private const string Code_DisplayName = "FuncSettingInfo_Code";
        private const string Name_DisplayName = "FuncSettingInfo_Name";

        /// <summary>
        /// Key for the localized business name stamped on a log that has rows.
        /// </summary>
        private const string BusinessName_DisplayName = "FuncSettingInfo_BusinessName";


        /// <summary>
        /// Starts with a fresh GUID string and empty text fields; FuncSettingDetailList is not
        /// assigned and stays null until set.
        /// </summary>
        public FuncSettingInfo()
        {
            Guid =  System.Guid.NewGuid().ToString();
            Key = "";
            Code = "";
            Name = "";
        }

        /// <summary>
        /// Key is required and Code and Name default to empty; the this. prefix routes each
        /// same-named parameter to its property.
        /// </summary>
        public FuncSettingInfo(string Key, string Code = "", string Name = "")
        {
            Guid = System.Guid.NewGuid().ToString();
            this.Key = Key;
            this.Code = Code;
            this.Name = Name;
        }

        /// <summary>
        /// Grid columns are ordered Key, Code, Name by their Order values 1 to 3.
        /// </summary>
        [GridDisplay(DisplayName = Key_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string Key { get; set; }

        [GridDisplay(DisplayName = Code_DisplayName, Order = 2, Visible = true, ColumnType =  GridColumnType.Text)]
        public string Code { get; set; }

        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType =  GridColumnType.Text)]
        public string Name { get; set; }

        /// <summary>
        /// Has no GridDisplay attribute and is not touched by the edit, log or SetValue methods.
        /// </summary>
        public List<FuncSettingDetailInfo> FuncSettingDetailList { get; set; }

        /// <summary>
        /// A shallow copy with a new Guid; the copy shares the same FuncSettingDetailList instance,
        /// so adding to the list through either object shows in both.
        /// </summary>
        public override object Clone()
        {
            FuncSettingInfo info = this.MemberwiseClone() as FuncSettingInfo;
            info.Guid = System.Guid.NewGuid().ToString();
            return info;
        }

        /// <summary>
        /// Snapshot and log are created only when no edit is open; the operation type picks the
        /// EndEdit branch.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot's constructor Guid is overwritten with this object's Guid; the
                // detail list is not copied into it.
                this._origianlFuncSettingInfo = new FuncSettingInfo()
                {
                    Guid = this.Guid,
                    Key = this.Key,
                    Code = this.Code,
                    Name = this.Name,
                    OrderId = this.OrderId
                };
                m_Editing = true;
                // Any log left from an earlier edit is replaced.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }

        /// <summary>
        /// Puts back the five captured values and drops snapshot and log; FuncSettingDetailList
        /// keeps whatever was done to it during the edit.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = this._origianlFuncSettingInfo.Guid;
                this.Key = this._origianlFuncSettingInfo.Key;
                this.Code = this._origianlFuncSettingInfo.Code;
                this.Name = this._origianlFuncSettingInfo.Name;
                this.OrderId = this._origianlFuncSettingInfo.OrderId;

                m_Editing = false;
                this._origianlFuncSettingInfo = null;
                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Example for Add: all five columns are logged, so the log gets 5 rows with empty OldValue
        /// and is kept; for Edit where only Code changes from "X" to "Y" it gets one row with
        /// OldValue "X" and NewValue "Y".
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Cleared before anything else, so the early return below still ends the edit.
                m_Editing = false;
                // A null log makes EndEdit return at once, before the snapshot is released.
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete log every column with its current value as NewValue and empty
                // OldValue, in the order Guid, Key, Code, Name, OrderId.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add ||

                this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {

                    // Guid_DisplayName and OrderId_DisplayName come from the base class, not from
                    // this one.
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
                        ColumnName = "Key",
                        ColumnAlias = LanguageHelper.GetValue(Key_DisplayName),
                        ColumnType = this.Key.GetType().ToString(),
                        NewValue = this.Key.ToString(),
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
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = ""
                    });
                }

                // Only values that differ from the snapshot are logged; text is compared ordinally
                // and case-sensitively. Operation types other than Add, Delete and Edit add no
                // row, which leads to a null log below.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // True only if Guid was reassigned during the edit.
                    if (this._origianlFuncSettingInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlFuncSettingInfo.Guid.ToString()
                        });
                    }
                    if (this._origianlFuncSettingInfo.Key != this.Key)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Key",
                            ColumnAlias = LanguageHelper.GetValue(Key_DisplayName),
                            ColumnType = this.Key.GetType().ToString(),
                            NewValue = this.Key.ToString(),
                            OldValue = this._origianlFuncSettingInfo.Key.ToString()
                        });
                    }
                    if (this._origianlFuncSettingInfo.Code != this.Code)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = this._origianlFuncSettingInfo.Code.ToString()
                        });
                    }
                    if (this._origianlFuncSettingInfo.Name != this.Name)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = this._origianlFuncSettingInfo.Name.ToString()
                        });
                    }
                    if (this._origianlFuncSettingInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlFuncSettingInfo.OrderId.ToString()
                        });
                    }
                }

                // No rows means no change to record, so the log is set to null.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    // A kept log gets the localized business name, a local timestamp in
                    // year-month-day 24-hour form, the current Guid as primary key and table name
                    // tbFuncSetting.
                    this.propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbFuncSetting";
                }
                // Frees the snapshot so the next BeginEdit captures fresh values.
                this._origianlFuncSettingInfo = null;
            }
        }

        /// <summary>
        /// Copies Code, Key, Name and OrderId from another FuncSettingInfo; Guid and
        /// FuncSettingDetailList stay unchanged, and null or another type is ignored.
        /// </summary>
        public override void SetValue(EntityObjectBase entity)
        {
            FuncSettingInfo info = entity as FuncSettingInfo;
            if (info != null)
            {
                this.Code = info.Code;
                this.Key = info.Key;
                this.Name = info.Name;
                this.OrderId = info.OrderId;
            }
        }
    }
}
