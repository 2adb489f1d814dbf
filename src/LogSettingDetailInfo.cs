/*
 * Describes one logged column change: the owning log's Guid in LogGuid, the column's name, alias
 * and type name, and its old and new values as strings. It has the same edit cycle as
 * LanguageInfo: BeginEdit snapshots the fields and opens a log, CancelEdit restores them, and
 * EndEdit fills the inherited propertyUpdatedLog. EndEdit builds its rows from this same class, so
 * an edit to a detail row is itself described by new detail rows. No setter here has side effects,
 * so the snapshot and restore go through the properties.
 */
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 编辑日志
    /// </summary>
    [Serializable]
    public class LogSettingDetailInfo : EntityObjectBase
    {

        /// <summary>
        /// True between BeginEdit and the closing CancelEdit or EndEdit. BeginEdit is ignored while
        /// it is set; CancelEdit and EndEdit act only while it is set.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Field copy made by BeginEdit. CancelEdit reads it to restore and EndEdit reads it to
        /// compare, and each then sets it to null.
        /// </summary>
        private LogSettingDetailInfo _origianlLogSettingDetailInfo;


        /// <summary>
        /// Resource keys used as grid column display names and, through LanguageHelper.GetValue, as
        /// the aliases written into log rows. BusinessName_DisplayName names the log entry itself.
        /// </summary>
        private const string LogGuid_DisplayName = "LogSettingDetailInfo_LogGuid";
        private const string ColumnName_DisplayName = "LogSettingDetailInfo_ColumnName";
        private const string ColumnAlias_DisplayName = "LogSettingDetailInfo_ColumnAlias";
        private const string ColumnType_DisplayName = "LogSettingDetailInfo_ColumnType";
        private const string OldValue_DisplayName = "LogSettingDetailInfo_OldValue";
        private const string NewValue_DisplayName = "LogSettingDetailInfo_NewValue";
        private const string BusinessName_DisplayName = "LogSettingDetailInfo_BusinessName";




        /// <summary>
        /// Every instance, including each row EndEdit creates, gets a new Guid. The strings start
        /// empty rather than null, which the GetType and ToString calls in EndEdit depend on.
        /// </summary>
        public LogSettingDetailInfo()
        {
        Guid = System.Guid.NewGuid().ToString();
        LogGuid = "";
        ColumnName = "";
        ColumnAlias = "";
        ColumnType = "";
        OldValue = "";
        NewValue = "";

        }

        /// <summary>
        /// 日志编号
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = LogGuid_DisplayName, Order = 2, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string LogGuid
        {
            // Holds the Guid of the LogSettingInfo this row belongs to; EndEdit sets it to
            // propertyUpdatedLog.Guid on each row it makes.
            get;
            set;
        }

        /// <summary>
        /// 列名称
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = ColumnName_DisplayName, Order = 3, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string ColumnName
        {
            // EndEdit writes the logged property's own name here, such as "LogGuid" or "OrderId".
            get;
            set;
        }

        /// <summary>
        /// 列别名
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = ColumnAlias_DisplayName, Order = 4, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string ColumnAlias
        {
            // EndEdit writes the text LanguageHelper.GetValue returns for the property's
            // display-name key.
            get;
            set;
        }

        /// <summary>
        /// 列类型
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = ColumnType_DisplayName, Order = 5, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string ColumnType
        {
            // EndEdit fills it with the runtime type name of the logged value, for example
            // System.String for a string property.
            get;
            set;
        }

        /// <summary>
        /// 原值
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = OldValue_DisplayName, Order = 6, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string OldValue
        {
            // Empty on rows made for Add or Delete; on Edit it holds the snapshot's value as a
            // string.
            get;
            set;
        }

        /// <summary>
        /// 新值
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = NewValue_DisplayName, Order = 7, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string NewValue
        {
            // Holds the value current at EndEdit, converted with ToString.
            get;
            set;
        }


        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field and then only Guid is replaced. The copy has its
            // own key, while its LogGuid, its values, its edit flag, its snapshot and its pending
            // log match the source; reference fields are shared, not copied.
            LogSettingDetailInfo cloneObject = this.MemberwiseClone() as LogSettingDetailInfo;
            cloneObject.Guid = System.Guid.NewGuid().ToString();
            return cloneObject;
        }
        public override void BeginEdit(OperationType opertationType)
        {
            // A second BeginEdit during an open edit changes nothing, so the first call's
            // operation type and snapshot stand.
            if (m_Editing == false)
            {
                _origianlLogSettingDetailInfo = new LogSettingDetailInfo
                {
                    Guid = this.Guid,
                    LogGuid = this.LogGuid,
                    ColumnName = this.ColumnName,
                    ColumnAlias = this.ColumnAlias,
                    ColumnType = this.ColumnType,
                    OldValue = this.OldValue,
                    NewValue = this.NewValue,
					OrderId = this.OrderId,
                };
                m_Editing = true;
                // The log starts keyed by the current Guid; EndEdit sets PrimaryKey again to
                // whatever Guid holds at that point.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid,
                };
            }
        }

        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                // Every field is restored through its plain setter, Guid included, so an edit that
                // changed the key is undone too.
                this.Guid = _origianlLogSettingDetailInfo.Guid;
                this.LogGuid = _origianlLogSettingDetailInfo.LogGuid;
                this.ColumnName = _origianlLogSettingDetailInfo.ColumnName;
                this.ColumnAlias = _origianlLogSettingDetailInfo.ColumnAlias;
                this.ColumnType = _origianlLogSettingDetailInfo.ColumnType;
                this.OldValue = _origianlLogSettingDetailInfo.OldValue;
                this.NewValue = _origianlLogSettingDetailInfo.NewValue;
				this.OrderId = _origianlLogSettingDetailInfo.OrderId;
                m_Editing = false;
                _origianlLogSettingDetailInfo = null;
                // Dropping the log means a cancelled edit leaves nothing to save.
                propertyUpdatedLog = null;

            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared first, so the object leaves edit mode on every path below,
                // including the early return.
                m_Editing = false;
                if (propertyUpdatedLog == null)
                {
                    // A null log records nothing, and the method ends here.
                    return;
                }
                // Add and Delete log all eight columns unconditionally, each with an empty
                // OldValue. None of the string fields may be null here, since GetType and ToString
                // are called on each.
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Each row is a new LogSettingDetailInfo with its own Guid, tied to the log
                    // through LogGuid; no edit is opened on these rows.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "LogGuid",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(LogGuid_DisplayName),
                        ColumnType = this.LogGuid.GetType().ToString(),
                        NewValue = this.LogGuid.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ColumnName",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnName_DisplayName),
                        ColumnType = this.ColumnName.GetType().ToString(),
                        NewValue = this.ColumnName.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ColumnAlias",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnAlias_DisplayName),
                        ColumnType = this.ColumnAlias.GetType().ToString(),
                        NewValue = this.ColumnAlias.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ColumnType",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnType_DisplayName),
                        ColumnType = this.ColumnType.GetType().ToString(),
                        NewValue = this.ColumnType.ToString(),
                        OldValue = "",
                    });
                    // Names overlap here: this row's ColumnName is "OldValue" and its NewValue
                    // carries this object's OldValue property, while the row's own OldValue stays
                    // empty, as on every Add or Delete row.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "OldValue",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(OldValue_DisplayName),
                        ColumnType = this.OldValue.GetType().ToString(),
                        NewValue = this.OldValue.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "NewValue",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(NewValue_DisplayName),
                        ColumnType = this.NewValue.GetType().ToString(),
                        NewValue = this.NewValue.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = "",
                    });
                    }
                // Edit logs only the columns whose value differs from the snapshot, using ordinal
                // string comparison. Example: if only ColumnAlias changed from "Name" to "Display
                // name", EndEdit adds one row with ColumnName "ColumnAlias", OldValue "Name" and
                // NewValue "Display name".
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                                    if (_origianlLogSettingDetailInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.Guid.ToString(),
                        });
                    }
                    // A LogGuid change is logged like any other column, so moving this row to
                    // another log shows up as the old and new log Guids.
                    if (_origianlLogSettingDetailInfo.LogGuid != this.LogGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "LogGuid",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(LogGuid_DisplayName),
                            ColumnType = this.LogGuid.GetType().ToString(),
                            NewValue = this.LogGuid.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.LogGuid.ToString(),
                        });
                    }
                    if (_origianlLogSettingDetailInfo.ColumnName != this.ColumnName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ColumnName",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnName_DisplayName),
                            ColumnType = this.ColumnName.GetType().ToString(),
                            NewValue = this.ColumnName.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.ColumnName.ToString(),
                        });
                    }
                    if (_origianlLogSettingDetailInfo.ColumnAlias != this.ColumnAlias)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ColumnAlias",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnAlias_DisplayName),
                            ColumnType = this.ColumnAlias.GetType().ToString(),
                            NewValue = this.ColumnAlias.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.ColumnAlias.ToString(),
                        });
                    }
                    if (_origianlLogSettingDetailInfo.ColumnType != this.ColumnType)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ColumnType",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(ColumnType_DisplayName),
                            ColumnType = this.ColumnType.GetType().ToString(),
                            NewValue = this.ColumnType.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.ColumnType.ToString(),
                        });
                    }
                    if (_origianlLogSettingDetailInfo.OldValue != this.OldValue)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OldValue",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(OldValue_DisplayName),
                            ColumnType = this.OldValue.GetType().ToString(),
                            NewValue = this.OldValue.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.OldValue.ToString(),
                        });
                    }
                    if (_origianlLogSettingDetailInfo.NewValue != this.NewValue)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "NewValue",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(NewValue_DisplayName),
                            ColumnType = this.NewValue.GetType().ToString(),
                            NewValue = this.NewValue.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.NewValue.ToString(),
                        });
                    }
                    // OrderId, Guid and their display-name keys are inherited from the base class,
                    // as is propertyUpdatedLog.
                    if (_origianlLogSettingDetailInfo.OrderId != this.OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = _origianlLogSettingDetailInfo.OrderId.ToString(),
                        });
                    }
                    }
                // No rows leaves propertyUpdatedLog null; this includes any operation type other
                // than Add, Delete or Edit.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                    }
                else
                {
                    // Rows exist, so the log is stamped with the localized business name, the
                    // local time as yyyy-MM-dd HH:mm:ss, the Guid current at this point, and the
                    // fixed table name tbLogSettingDetail.
                    propertyUpdatedLog.BusinessName = Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = this.Guid;
                    propertyUpdatedLog.TableName = "tbLogSettingDetail";
                }
                // The snapshot is released; the filled log stays on the object in
                // propertyUpdatedLog.
                _origianlLogSettingDetailInfo = null;
            }
        }
    }
}
