/*
 * Describes one function-process entry (a SourceKey string, a FuncType value and a FuncName) with
 * audit logging of edits. FuncName can be bound to a LanguageInfo for localized display. Assigning
 * Language_FuncName writes the language object's Guid into FuncName, and Description_FuncName
 * reads the CN, TW or EN name back from that object. BeginEdit snapshots the scalar columns and
 * opens a LogSettingInfo. CancelEdit restores them and drops the log, and EndEdit converts the
 * differences into detail rows for table tbFuncProcess. The edit methods share m_Editing, the
 * snapshot and the inherited propertyUpdatedLog, so BeginEdit has to run first.
 */
using JALRERIX.Infrastructure;
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Grid columns use Order 2 to 4. The *_DisplayName constants are the keys looked up with
    /// LanguageHelper.GetValue for the log's column aliases.
    /// </summary>
    public class FuncProcessInfo : EntityObjectBase
    {
        //记录是否处于编辑状态
        private bool m_Editing;
        //实体备份
        private FuncProcessInfo _origianlFuncProcessInfo;
        //显示属性"SourceKey"关联的键
        private const string SourceKey_DisplayName = "FuncProcessInfo_SourceKey";
        //显示属性"FuncType"关联的键
        private const string FuncType_DisplayName = "FuncProcessInfo_FuncType";
        //显示属性"FuncName"关联的键
        private const string FuncName_DisplayName = "FuncProcessInfo_FuncName";
        //显示属性"BusinessName"关联的键
        private const string BusinessName_DisplayName = "FuncProcessInfo_BusinessName";

        public FuncProcessInfo()
        {
            // Each instance gets a random Guid, with empty strings and the Calibration type as
            // defaults, so a new entity's Add log shows FuncType "Calibration" and empty SourceKey
            // and FuncName.
            Guid = System.Guid.NewGuid().ToString();
			SourceKey="";
			FuncType = FuncType.Calibration;
			FuncName = "";
        }
        /// <summary>
        /// 指针菜单的Key
        ///GridDisplay{DisplayName="FuncProcessInfo_SourceKey",Order=2,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "FuncProcessInfo_SourceKey", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public string SourceKey { get; set; }
        /// <summary>
        /// 功能类型
        ///GridDisplay{DisplayName="FuncProcessInfo_FuncType",Order=3,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "FuncProcessInfo_FuncType", Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public FuncType FuncType { get; set; }
        /// <summary>
        /// 描述标识
        ///GridDisplay{DisplayName="FuncProcessInfo_FuncName",Order=4,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "FuncProcessInfo_FuncName", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public string FuncName { get; set; }

        public string Description_FuncName
        {
            get
            {
                // With no language object the description is an empty string, not null, whatever
                // FuncName holds.
                if (Language_FuncName == null)
                {
                    return "";
                }
                // TW and EN have their own names. Every other language setting falls back to the
                // CN name.
                if (LanguageHelper.Language == Language.TW)
                {
                    return Language_FuncName.TWName;
                }
                else if (LanguageHelper.Language == Language.EN)
                {
                    return Language_FuncName.ENName;
                }
                else
                {
                    return Language_FuncName.CNName;
                }
            }
        }

        /// <summary>
        /// Not included in the BeginEdit snapshot, so CancelEdit reverts FuncName but keeps the
        /// language object attached at that time.
        /// </summary>
        private LanguageInfo _language_FuncName;
        public LanguageInfo Language_FuncName
        {
            get { return _language_FuncName; }
            set
            {
                _language_FuncName = value;
                // Attaching an object replaces FuncName with its Guid, so FuncName stores a Guid
                // rather than display text; assigning null keeps FuncName as it was.
                if (value != null)
                {
                    FuncName = value.Guid;
                }
            }
        }

        //复制对象
        public override Object Clone()
        {
            // MemberwiseClone is shallow, so the copy starts with the same language object, edit
            // flag, snapshot and pending log reference as the source.
            FuncProcessInfo item = this.MemberwiseClone() as FuncProcessInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            // The language object is replaced with its own clone through the setter, which also
            // sets the copy's FuncName to the cloned object's Guid. A null reference stays null
            // and leaves FuncName as copied.
            item.Language_FuncName = this.Language_FuncName == null ? null : this.Language_FuncName.Clone() as LanguageInfo;
            return item;
        }
        //开启编辑状态
        public override void BeginEdit(OperationType opertationType)
        {
            // A second call during an open session is ignored, so the first snapshot and operation
            // type stay.
            if (!m_Editing)
            {
                // Only Guid, SourceKey, FuncType, FuncName and OrderId are snapshotted; these are
                // the columns CancelEdit restores and EndEdit compares.
                _origianlFuncProcessInfo = new FuncProcessInfo()
                {
                    Guid = this.Guid,
                    SourceKey = this.SourceKey,
                    FuncType = this.FuncType,
                    FuncName = this.FuncName,
                    OrderId = this.OrderId,
                };
                //开启编辑状态
                m_Editing = true;
                // The PrimaryKey set here is replaced in EndEdit by the Guid current at that time.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        //取消编辑状态
        public override void CancelEdit()
        {
            // No effect unless BeginEdit opened a session.
            if (m_Editing)
            {
                //放弃修改
                this.Guid = _origianlFuncProcessInfo.Guid;
                // Guid is reverted too, not just the data columns.
                this.SourceKey = _origianlFuncProcessInfo.SourceKey;
                this.FuncType = _origianlFuncProcessInfo.FuncType;
                this.FuncName = _origianlFuncProcessInfo.FuncName;
                this.OrderId = _origianlFuncProcessInfo.OrderId;

                //退出编辑
                m_Editing = false;
                // With the snapshot and log gone, a later EndEdit records nothing.
                _origianlFuncProcessInfo = null;
                propertyUpdatedLog = null;
            }
        }
        //完成编辑状态
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared first, so the session ends even on the early return.
                m_Editing = false;

                // A log cleared during the session produces no rows.
                if (propertyUpdatedLog == null)
                {
                    return;
                }

                //添加, 删除 
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete write every column with an empty OldValue. ColumnType is the
                    // runtime type name of the current value, and ColumnAlias is the localized
                    // text for its key.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "SourceKey",
                        ColumnAlias = LanguageHelper.GetValue(SourceKey_DisplayName),
                        ColumnType = SourceKey.GetType().ToString(),
                        NewValue = SourceKey.ToString(),
                        OldValue = "",
                    });
                    // FuncType is logged by enum member name, e.g. "Calibration", with the enum's
                    // full type name as ColumnType.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "FuncType",
                        ColumnAlias = LanguageHelper.GetValue(FuncType_DisplayName),
                        ColumnType = FuncType.GetType().ToString(),
                        NewValue = FuncType.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "FuncName",
                        ColumnAlias = LanguageHelper.GetValue(FuncName_DisplayName),
                        ColumnType = FuncName.GetType().ToString(),
                        NewValue = FuncName.ToString(),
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

                //编辑
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // Edit writes only columns that differ from the snapshot, each with its old
                    // and new text.
                    if (_origianlFuncProcessInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlFuncProcessInfo.Guid.ToString(),
                        });
                    }
                    if (_origianlFuncProcessInfo.SourceKey != this.SourceKey)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "SourceKey",
                            ColumnAlias = LanguageHelper.GetValue(SourceKey_DisplayName),
                            ColumnType = SourceKey.GetType().ToString(),
                            NewValue = SourceKey.ToString(),
                            OldValue = _origianlFuncProcessInfo.SourceKey.ToString(),
                        });
                    }
                    if (_origianlFuncProcessInfo.FuncType != this.FuncType)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "FuncType",
                            ColumnAlias = LanguageHelper.GetValue(FuncType_DisplayName),
                            ColumnType = FuncType.GetType().ToString(),
                            NewValue = FuncType.ToString(),
                            OldValue = _origianlFuncProcessInfo.FuncType.ToString(),
                        });
                    }
                    // Because the Language_FuncName setter stores a Guid in FuncName, switching
                    // language objects appears here as one Guid string replacing another. String
                    // != compares by value, so identical text adds no row.
                    if (_origianlFuncProcessInfo.FuncName != this.FuncName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "FuncName",
                            ColumnAlias = LanguageHelper.GetValue(FuncName_DisplayName),
                            ColumnType = FuncName.GetType().ToString(),
                            NewValue = FuncName.ToString(),
                            OldValue = _origianlFuncProcessInfo.FuncName.ToString(),
                        });
                    }
                    if (_origianlFuncProcessInfo.OrderId != this.OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlFuncProcessInfo.OrderId.ToString(),
                        });
                    }
                }
                //编辑没有变更数据
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    // No rows, for example after an Edit where every column matches the snapshot,
                    // means the log is discarded.
                    propertyUpdatedLog = null;
                }
                else
                {
                    // A non-empty log gets the localized business name, the local time as
                    // yyyy-MM-dd HH:mm:ss text, the current Guid as PrimaryKey and table
                    // tbFuncProcess.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbFuncProcess";
                }

                // The snapshot is released; the completed log stays in propertyUpdatedLog.
                _origianlFuncProcessInfo = null;
            }
        }

    }
}
