/*
 * Holds one parameter of an algorithm as a grid-displayable entity, and records what an edit
 * changed. BeginEdit copies every field into a private snapshot and opens a LogSettingInfo with
 * the caller's operation type. CancelEdit writes the snapshot back and drops the log. EndEdit
 * turns the edit into LogSettingDetailInfo rows: every field for Add or Delete, only the differing
 * fields for Edit. It then nulls an empty log or stamps a non-empty one with table name, key and
 * time. The m_Editing flag, the snapshot and the inherited propertyUpdatedLog are shared by those
 * three methods, so nothing is logged or restored unless BeginEdit ran first.
 */
using System;
using JALRERIX.Infrastructure;
using JALRERIX.Entity;
using JALRERIX.Infrastructure.WrapperDef;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 算法参数实体类
    /// </summary>
    [Serializable]
    public class AlgorithmParamInfo : EntityObjectBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AlgorithmParamInfo()
        {
            // Each new instance gets its own freshly generated GUID string as its key. The Guid
            // property itself is inherited from EntityObjectBase, along with OrderId, which the
            // constructor leaves at whatever the base sets.
            Guid = System.Guid.NewGuid().ToString();
            // String fields start as empty text rather than null. EndEdit calls GetType and
            // ToString on most of them, so these defaults let a freshly built entity pass through
            // Add logging without any further setup.
            AlgorithmGuid = "";
            IsEnabled = false;
            // PurposeType.Effective and SourceType.Local are the starting choices. In an Add log
            // their NewValue would read as the member names "Effective" and "Local", since an
            // enum's ToString gives the member name.
            PurposeType = PurposeType.Effective;
            KeyName = "";
            // default(WrapperType) is the enum's zero value, whichever member that happens to be,
            // so the starting wrapper type follows the enum's declaration.
            WrapperType = default(WrapperType);
            SourceType = SourceType.Local;
            KeyValue = "";
            QuoteKey = "";
            // New parameters start as a single-reference quote at result index 0. In logs these
            // read "SingleReference" and "0".
            QuoteType = ReferenceType.SingleReference;
            QuoteIndex = 0;
        }

        #region 实体属性
        /// <summary>
        /// 算法GUID
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "AlgorithmParamInfo_AlgorithmGuid";
        /// <summary>
        /// 算法GUID ColumnName：AlgorithmGuid ColumnAlias：算法GUID
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public String AlgorithmGuid { get; set; }


        /// <summary>
        /// 是否引用
        /// </summary>
        private const string IsEnabled_DisplayName = "AlgorithmParamInfo_IsEnabled";
        /// <summary>
        /// 是否引用 ColumnName：IsEnabled ColumnAlias：是否引用
        /// </summary>
        [GridDisplay(DisplayName = IsEnabled_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public Boolean IsEnabled { get; set; }


        /// <summary>
        /// 用途类型
        /// </summary>
        private const string PurposeType_DisplayName = "AlgorithmParamInfo_PurposeType";
        /// <summary>
        /// 用途类型 ColumnName：PurposeType ColumnAlias：用途类型
        /// </summary>
        [GridDisplay(DisplayName = PurposeType_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public PurposeType PurposeType { get; set; }


        /// <summary>
        /// 变量名
        /// </summary>
        private const string KeyName_DisplayName = "AlgorithmParamInfo_KeyName";
        /// <summary>
        /// 变量名 ColumnName：KeyName ColumnAlias：变量名
        /// </summary>
        [GridDisplay(DisplayName = KeyName_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public String KeyName { get; set; }


        /// <summary>
        /// 值类型
        /// </summary>
        private const string WrapperType_DisplayName = "AlgorithmParamInfo_WrapperType";
        /// <summary>
        /// 值类型 ColumnName：WrapperType ColumnAlias：值类型
        /// </summary>
        [GridDisplay(DisplayName = WrapperType_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public WrapperType WrapperType { get; set; }


        /// <summary>
        /// 来源类型 
        /// </summary>
        private const string SourceType_DisplayName = "AlgorithmParamInfo_SourceType";
        /// <summary>
        /// 来值类型 ColumnName：SourceType ColumnAlias：值类型
        /// </summary>
        [GridDisplay(DisplayName = SourceType_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public SourceType SourceType { get; set; }


        /// <summary>
        /// 默认值
        /// </summary>
        private const string KeyValue_DisplayName = "AlgorithmParamInfo_KeyValue";
        /// <summary>
        /// 默认值 ColumnName：KeyValue ColumnAlias：默认值
        /// </summary>
        [GridDisplay(DisplayName = KeyValue_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public String KeyValue { get; set; }


        /// <summary>
        /// 引用项
        /// </summary>
        private const string QuoteKey_DisplayName = "AlgorithmParamInfo_QuoteKey";
        /// <summary>
        /// 引用项 ColumnName：QuoteKey ColumnAlias：引用项
        /// </summary>
        [GridDisplay(DisplayName = QuoteKey_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.String)]
        public String QuoteKey { get; set; }


        /// <summary>
        /// 引用类型(单结果, 多结果) 
        /// </summary>
        private const string QuoteType_DisplayName = "AlgorithmParamInfo_QuoteType";
        /// <summary>
        /// 引用类型(单结果, 多结果) ColumnName：QuoteType ColumnAlias：引用类型
        /// </summary>
        [GridDisplay(DisplayName = QuoteType_DisplayName, Order = 9, Visible = true, ColumnType = GridColumnType.String)]
        public ReferenceType QuoteType { get; set; }


        /// <summary>
        /// 算法取的结果下标
        /// </summary>
        private const string QuoteIndex_DisplayName = "AlgorithmParamInfo_QuoteIndex";
        /// <summary>
        /// 算法取的结果下标 ColumnName：QuoteIndex ColumnAlias：结果KEY
        /// </summary>
        [GridDisplay(DisplayName = QuoteIndex_DisplayName, Order = 10, Visible = true, ColumnType = GridColumnType.String)]
        public int QuoteIndex { get; set; }

        /// <summary>
        /// 业务名称
        /// </summary>
        private const string BusinessName_DisplayName = "AlgorithmParamInfo_BusinessName";
        #endregion

        #region EntityObjectBase 成员

        /// <summary>
        /// 克隆实体类
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies every instance field shallowly, including the private
            // m_Editing flag and the snapshot reference. A clone taken in the middle of an edit
            // therefore starts out in the same edit state as its source.
            AlgorithmParamInfo model = this.MemberwiseClone() as AlgorithmParamInfo;

            //若有引用类型,要进行按类克隆
            model.Guid = System.Guid.NewGuid().ToString();

            // The returned copy differs from the source only in Guid. It can be saved as a
            // separate record with identical parameter values.
            return model;
        }

        #region 状态管理方法

        /// <summary>
        /// True from BeginEdit until EndEdit or CancelEdit. A second BeginEdit cannot overwrite the
        /// snapshot, and the other two calls do nothing outside an edit.
        /// </summary>
        private bool m_Editing = false;

        /// <summary>
        /// Snapshot of the field values taken at BeginEdit. CancelEdit restores from it and the
        /// Edit branch of EndEdit compares against it. It is null whenever no edit is open.
        /// </summary>
        private AlgorithmParamInfo _origianlAlgorithmParamInfo = null;

        /// <summary>
        /// 开始修改时保存原始对象
        /// </summary>
        /// <param name="opertationType">操作类型(添加,编辑,删除)</param>
        public override void BeginEdit(OperationType opertationType)
        {
            // A nested BeginEdit is ignored, so the snapshot and log from the first call survive.
            // The operation type passed by the later call is then lost.
            if (!m_Editing)
            {
                // The copy is built field by field rather than through Clone, so the snapshot
                // keeps the current Guid instead of a new one. The constructor's own fresh Guid is
                // overwritten by the initializer. OrderId from the base class is included so it
                // can be restored and compared.
                this._origianlAlgorithmParamInfo = new AlgorithmParamInfo()
                {
                    Guid = this.Guid,
                    AlgorithmGuid = this.AlgorithmGuid,
                    IsEnabled = this.IsEnabled,
                    PurposeType = this.PurposeType,
                    KeyName = this.KeyName,
                    WrapperType = this.WrapperType,
                    SourceType = this.SourceType,
                    KeyValue = this.KeyValue,
                    QuoteKey = this.QuoteKey,
                    QuoteType = this.QuoteType,
                    QuoteIndex = this.QuoteIndex,
                    OrderId = this.OrderId
                };

                this.m_Editing = true;

                // Each begun edit gets a new LogSettingInfo, replacing whatever propertyUpdatedLog
                // held before. Only OperationType is set here, and that value decides which
                // logging branch EndEdit takes; EndEdit fills the rest.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };

            }
        }

        /// <summary>
        /// 取消修改时，用保存的原始对象覆盖当前对象
        /// </summary>
        public override void CancelEdit()
        {
            // Without an open edit the snapshot is null, so the restore is skipped entirely.
            if (this.m_Editing)
            {
                // Guid and OrderId are restored along with the entity's own fields, so changes to
                // identity or ordering made during the edit are undone too.
                this.Guid = this._origianlAlgorithmParamInfo.Guid;
                this.AlgorithmGuid = this._origianlAlgorithmParamInfo.AlgorithmGuid;
                this.IsEnabled = this._origianlAlgorithmParamInfo.IsEnabled;
                this.PurposeType = this._origianlAlgorithmParamInfo.PurposeType;
                this.KeyName = this._origianlAlgorithmParamInfo.KeyName;
                this.WrapperType = this._origianlAlgorithmParamInfo.WrapperType;
                this.SourceType = this._origianlAlgorithmParamInfo.SourceType;
                this.KeyValue = this._origianlAlgorithmParamInfo.KeyValue;
                this.QuoteKey = this._origianlAlgorithmParamInfo.QuoteKey;
                this.QuoteType = this._origianlAlgorithmParamInfo.QuoteType;
                this.QuoteIndex = this._origianlAlgorithmParamInfo.QuoteIndex;
                this.OrderId = this._origianlAlgorithmParamInfo.OrderId;

                // Clearing the flag, the snapshot and the log together means a cancelled edit
                // leaves no change record. It also allows a fresh BeginEdit to take a new
                // snapshot.
                this.m_Editing = false;
                this._origianlAlgorithmParamInfo = null;
                this.propertyUpdatedLog = null;

            }
        }

        /// <summary>
        /// 结束编辑时,丢弃原始对象
        /// </summary>
        public override void EndEdit()
        {
            // Calling EndEdit without a matching BeginEdit has no effect.
            if (this.m_Editing)
            {
                // The flag is cleared before any log work, so the early return below still ends
                // the edit. On that path the snapshot reference is not cleared.
                this.m_Editing = false;

                // With no log object there is nothing to fill or stamp, and the edit simply ends
                // here.
                if (this.propertyUpdatedLog == null)
                {
                    return;
                }

                //增加与修改记录属性值
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // For Add and Delete the whole record is the change. Each of the twelve
                    // columns, from Guid through OrderId, gets a row with an empty OldValue and
                    // the current value as NewValue.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = "",
                    });
                    
                    // ColumnType stores the runtime type name from GetType. For the string columns
                    // that is "System.String".
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "AlgorithmGuid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                        ColumnType = this.AlgorithmGuid.GetType().ToString(),
                        NewValue = this.AlgorithmGuid.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "IsEnabled",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnabled_DisplayName),
                        ColumnType = this.IsEnabled.GetType().ToString(),
                        NewValue = this.IsEnabled.ToString(),
                        OldValue = "",
                    });
                    
                    // For enum columns NewValue is the member name and ColumnType is the enum's
                    // full type name. A PurposeType of Effective therefore logs NewValue
                    // "Effective".
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "PurposeType",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(PurposeType_DisplayName),
                        ColumnType = this.PurposeType.GetType().ToString(),
                        NewValue = this.PurposeType.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "KeyName",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(KeyName_DisplayName),
                        ColumnType = this.KeyName.GetType().ToString(),
                        NewValue = this.KeyName.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "WrapperType",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(WrapperType_DisplayName),
                        ColumnType = this.WrapperType.GetType().ToString(),
                        NewValue = this.WrapperType.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "SourceType",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(SourceType_DisplayName),
                        ColumnType = this.SourceType.GetType().ToString(),
                        NewValue = this.SourceType.ToString(),
                        OldValue = "",
                    });
                    
                    // KeyValue and QuoteKey fall back to an empty ColumnType when the value is
                    // null. NewValue is still read through ToString on the value itself.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "KeyValue",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(KeyValue_DisplayName),
                        ColumnType = this.KeyValue==null?"":this.KeyValue.GetType().ToString(),
                        NewValue = this.KeyValue.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "QuoteKey",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteKey_DisplayName),
                        ColumnType = this.QuoteKey==null?"":this.QuoteKey.GetType().ToString(),
                        NewValue = this.QuoteKey.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "QuoteType",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteType_DisplayName),
                        ColumnType = this.QuoteType.GetType().ToString(),
                        NewValue = this.QuoteType.ToString(),
                        OldValue = "",
                    });

                    // An int column logs ColumnType "System.Int32". For example, QuoteIndex 3
                    // gives NewValue "3".
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "QuoteIndex",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteIndex_DisplayName),
                        ColumnType = this.QuoteIndex.GetType().ToString(),
                        NewValue = this.QuoteIndex.ToString(),
                        OldValue = "",
                    });
                    // OrderId and OrderId_DisplayName come from EntityObjectBase. OrderId is
                    // logged alongside the entity's own columns.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = "",
                    });
                }
                // Edit is checked on its own, after the Add/Delete branch. Any other operation
                // type adds no rows, and the empty list then turns the log into null below.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // Each column is compared between the snapshot and the current value, and a
                    // row is added only when they differ. OldValue comes from the snapshot and
                    // NewValue from the current state.
                    if (this._origianlAlgorithmParamInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.Guid.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.AlgorithmGuid != this.AlgorithmGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "AlgorithmGuid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                            ColumnType = this.AlgorithmGuid.GetType().ToString(),
                            NewValue = this.AlgorithmGuid.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.AlgorithmGuid.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.IsEnabled != this.IsEnabled)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "IsEnabled",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnabled_DisplayName),
                            ColumnType = this.IsEnabled.GetType().ToString(),
                            NewValue = this.IsEnabled.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.IsEnabled.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.PurposeType != this.PurposeType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "PurposeType",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(PurposeType_DisplayName),
                            ColumnType = this.PurposeType.GetType().ToString(),
                            NewValue = this.PurposeType.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.PurposeType.ToString(),
                        });

                    }
                    // String columns are compared by value. Changing KeyName from "a" to "b" and
                    // back to "a" within one edit therefore logs nothing, because only the start
                    // and end states are compared.
                    if (this._origianlAlgorithmParamInfo.KeyName != this.KeyName)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "KeyName",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(KeyName_DisplayName),
                            ColumnType = this.KeyName.GetType().ToString(),
                            NewValue = this.KeyName.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.KeyName.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.WrapperType != this.WrapperType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "WrapperType",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(WrapperType_DisplayName),
                            ColumnType = this.WrapperType.GetType().ToString(),
                            NewValue = this.WrapperType.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.WrapperType.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.SourceType != this.SourceType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "SourceType",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(SourceType_DisplayName),
                            ColumnType = this.SourceType.GetType().ToString(),
                            NewValue = this.SourceType.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.SourceType.ToString(),
                        });

                    }
                    // KeyValue gets a row only when its text differs from the snapshot. Both old
                    // and new values are written through ToString.
                    if (this._origianlAlgorithmParamInfo.KeyValue != this.KeyValue)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "KeyValue",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(KeyValue_DisplayName),
                            ColumnType = this.KeyValue.GetType().ToString(),
                            NewValue = this.KeyValue.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.KeyValue.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.QuoteKey != this.QuoteKey)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "QuoteKey",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteKey_DisplayName),
                            ColumnType = this.QuoteKey.GetType().ToString(),
                            NewValue = this.QuoteKey.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.QuoteKey.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.QuoteType != this.QuoteType)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "QuoteType",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteType_DisplayName),
                            ColumnType = this.QuoteType.GetType().ToString(),
                            NewValue = this.QuoteType.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.QuoteType.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmParamInfo.QuoteIndex != this.QuoteIndex)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "QuoteIndex",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(QuoteIndex_DisplayName),
                            ColumnType = this.QuoteIndex.GetType().ToString(),
                            NewValue = this.QuoteIndex.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.QuoteIndex.ToString(),
                        });

                    }
                    // A reorder that changes only OrderId still produces one row, so moving a
                    // parameter is logged as an Edit.
                    if (this._origianlAlgorithmParamInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlAlgorithmParamInfo.OrderId.ToString(),
                        });

                    }
                }

                // An Edit that changed nothing leaves DetailList empty. The log is then set to
                // null, so callers find no change record for this edit.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    // Header fields are filled only when at least one detail row exists. The
                    // business name is looked up from BusinessName_DisplayName through
                    // LanguageHelper.GetValue, the same way column aliases are.
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is local time as text, year-month-day then 24-hour
                    // hour:minute:second.
                    this.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is the Guid at the end of the edit. An Edit that changed Guid is
                    // therefore filed under the new value, with the old one only in the detail
                    // row.
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbAlgorithmParam";
                }

                // The snapshot is released, but the filled log stays on propertyUpdatedLog for
                // whatever code reads it after EndEdit.
                this._origianlAlgorithmParamInfo = null;
            }
        }


        #endregion



        /// <summary>
        /// 相等比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool AreEqual(object obj)
        {
            // A null argument or an object of another type fails the cast and compares unequal.
            AlgorithmParamInfo info=obj as AlgorithmParamInfo;
            if(info==null)
            {
                return false;
            }

            else if(this.Guid!=info.Guid)
            {
                // Guid is checked first, so a clone made by Clone is unequal to its source even
                // when every other field matches.
                return false;
            }
            else if(this.AlgorithmGuid!=info.AlgorithmGuid)
            {
                return false;
            }
            else if(this.IsEnabled!=info.IsEnabled)
            {
                return false;
            }
            else if(this.PurposeType!=info.PurposeType)
            {
                return false;
            }
            else if(this.KeyName!=info.KeyName)
            {
                // String fields use value equality. An empty string and null count as different.
                return false;
            }
            else if(this.WrapperType!=info.WrapperType)
            {
                return false;
            }
            else if(this.SourceType!=info.SourceType)
            {
                return false;
            }
            else if(this.KeyValue!=info.KeyValue)
            {
                return false;
            }
            else if(this.QuoteKey!=info.QuoteKey)
            {
                return false;
            }
            else if(this.QuoteType!=info.QuoteType)
            {
                return false;
            }
            else if(this.QuoteIndex!=info.QuoteIndex)
            {
                return false;
            }

            // OrderId is not among the fields compared before this point.
            return true;
        }

        /// <summary>
        /// 属性值赋值
        /// </summary>
        /// <param name="entity"></param>
        public override void SetValue(EntityObjectBase entity)
        {
            // Any other entity type, or null, leaves this object unchanged. SetValue does not
            // touch the edit state, so values copied in between BeginEdit and EndEdit are logged
            // as part of that edit.
            AlgorithmParamInfo info = entity as AlgorithmParamInfo;
            if (info != null)
            {
                // Guid is deliberately left alone so this object keeps its own identity while
                // taking over the other field values. OrderId is not copied either.
                this.AlgorithmGuid = info.AlgorithmGuid;
                this.IsEnabled = info.IsEnabled;
                this.PurposeType = info.PurposeType;
                this.KeyName = info.KeyName;
                this.WrapperType = info.WrapperType;
                this.SourceType = info.SourceType;
                this.KeyValue = info.KeyValue;
                this.QuoteKey = info.QuoteKey;
                this.QuoteType = info.QuoteType;
                this.QuoteIndex = info.QuoteIndex;
            }

        }


        #endregion
    }
}
