/*
 * Stores an integer MaxId for a pair of table name and column name text values, with the same
 * snapshot-and-audit edit cycle as the other entities. BeginEdit copies Guid, TableName, ColName,
 * MaxId and OrderId and opens a log already keyed by Guid. CancelEdit restores those values, and
 * EndEdit turns differences into LogSettingDetailInfo rows in the inherited propertyUpdatedLog,
 * tagged with table tbMaxId. AreEqual compares the same five values field by field.
 */
using System;
using System.Data;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    public class MaxIdInfo : EntityObjectBase
    {
        /// <summary>
        /// True while an edit is open; blocks a second BeginEdit from replacing the snapshot.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Values captured at BeginEdit, read by CancelEdit and EndEdit and set to null when either
        /// finishes.
        /// </summary>
        private MaxIdInfo _origianlMaxIdInfo;

        /// <summary>
        /// Resource keys resolved by LanguageHelper.GetValue for log column aliases and passed to
        /// GridDisplay as DisplayName.
        /// </summary>
        private const string TableName_DisplayName = "MaxIdInfo_TableName";

        private const string ColName_DisplayName = "MaxIdInfo_ColName";

        private const string MaxId_DisplayName = "MaxIdInfo_MaxId";

        /// <summary>
        /// There is only this constructor; MaxId starts at 0 and the text fields start empty, not
        /// null.
        /// </summary>
        public MaxIdInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            TableName = "";
            ColName = "";
            MaxId = 0;
        }

        /// <summary>
        /// Grid Order values here run 2 to 4: TableName, ColName, MaxId.
        /// </summary>
        [GridDisplay(DisplayName = TableName_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string TableName { get; set; }

        [GridDisplay(DisplayName = ColName_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string ColName { get; set; }

        /// <summary>
        /// An int shown in a Text grid column; in log rows its ColumnType is "System.Int32" and its
        /// values are written with ToString.
        /// </summary>
        [GridDisplay(DisplayName = MaxId_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public int MaxId { get; set; }


        /// <summary>
        /// Shallow copy with a new Guid, so a clone never passes AreEqual against its source,
        /// because AreEqual compares Guid too.
        /// </summary>
        public override object Clone()
        {
            MaxIdInfo info = this.MemberwiseClone() as MaxIdInfo;
            info.Guid = System.Guid.NewGuid().ToString();
            return info;
        }

        /// <summary>
        /// Takes the snapshot only when no edit is open; the operation type chooses the EndEdit
        /// branch.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                this._origianlMaxIdInfo = new MaxIdInfo()
                {
                    Guid = this.Guid,
                    TableName = this.TableName,
                    ColName = this.ColName,
                    MaxId = this.MaxId,
                    OrderId = this.OrderId
                };
                m_Editing = true;
                // PrimaryKey is set here from the Guid at the start of the edit; EndEdit sets it
                // again from the current Guid, so a Guid changed during the edit ends up in the
                // kept log.
                this.propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        /// <summary>
        /// Restores the five captured values and drops snapshot and log, so a following EndEdit
        /// does nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = this._origianlMaxIdInfo.Guid;
                this.TableName = this._origianlMaxIdInfo.TableName;
                this.ColName = this._origianlMaxIdInfo.ColName;
                this.MaxId = this._origianlMaxIdInfo.MaxId;
                this.OrderId = this._origianlMaxIdInfo.OrderId;
                m_Editing = false;
                this._origianlMaxIdInfo = null;
                this.propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Example for Edit: MaxId goes from 7 to 8 and nothing else changes, giving one row with
        /// OldValue "7" and NewValue "8"; the log is kept and stamped.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Clearing the flag first ends the edit even when the log is null and the method
                // returns early.
                m_Editing = false;
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }

                // Add and Delete log all five columns with empty OldValue, in the order Guid,
                // TableName, ColName, MaxId, OrderId.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add ||

                this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {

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
                        ColumnName = "TableName",
                        ColumnAlias = LanguageHelper.GetValue(TableName_DisplayName),
                        ColumnType = this.TableName.GetType().ToString(),
                        NewValue = this.TableName.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "ColName",
                        ColumnAlias = LanguageHelper.GetValue(ColName_DisplayName),
                        ColumnType = this.ColName.GetType().ToString(),
                        NewValue = this.ColName.ToString(),
                        OldValue = ""
                    });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "MaxId",
                        ColumnAlias = LanguageHelper.GetValue(MaxId_DisplayName),
                        ColumnType = this.MaxId.GetType().ToString(),
                        NewValue = this.MaxId.ToString(),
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

                // Edit logs only changed values, comparing text ordinally and case-sensitively;
                // any other operation type adds no row and ends with a null log.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (this._origianlMaxIdInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlMaxIdInfo.Guid.ToString()
                        });
                    }
                    if (this._origianlMaxIdInfo.TableName != this.TableName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "TableName",
                            ColumnAlias = LanguageHelper.GetValue(TableName_DisplayName),
                            ColumnType = this.TableName.GetType().ToString(),
                            NewValue = this.TableName.ToString(),
                            OldValue = this._origianlMaxIdInfo.TableName.ToString()
                        });
                    }
                    if (this._origianlMaxIdInfo.ColName != this.ColName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "ColName",
                            ColumnAlias = LanguageHelper.GetValue(ColName_DisplayName),
                            ColumnType = this.ColName.GetType().ToString(),
                            NewValue = this.ColName.ToString(),
                            OldValue = this._origianlMaxIdInfo.ColName.ToString()
                        });
                    }
                    // In this branch OrderId is checked before MaxId, so changed rows come out as
                    // Guid, TableName, ColName, OrderId, MaxId, unlike the Add and Delete order
                    // above.
                    if (this._origianlMaxIdInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlMaxIdInfo.OrderId.ToString()
                        });
                    }
                    if (this._origianlMaxIdInfo.MaxId != this.MaxId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "MaxId",
                            ColumnAlias = LanguageHelper.GetValue(MaxId_DisplayName),
                            ColumnType = this.MaxId.GetType().ToString(),
                            NewValue = this.MaxId.ToString(),
                            OldValue = this._origianlMaxIdInfo.MaxId.ToString()
                        });
                    }
                }

                // A log without rows is discarded.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    // Only CreateDate as local year-month-day 24-hour text, PrimaryKey and
                    // TableName are set here; no BusinessName is assigned in this method.
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbMaxId";
                }
                this._origianlMaxIdInfo = null;
            }
        }

        /// <summary>
        /// Returns true only when all five fields match, with strings compared ordinally and
        /// case-sensitively; Guid is included, so two records with equal data but different Guid
        /// are not equal.
        /// </summary>
        public override bool AreEqual(object obj)
        {
            MaxIdInfo info = obj as MaxIdInfo;
            if (info.Guid == this.Guid
                && info.TableName == this.TableName
                && info.ColName == this.ColName
                && info.OrderId == this.OrderId
                && info.MaxId == this.MaxId
        )
            {
                return true;
            }
            return false;
        }
    }
}
