/*
 * Holds one clause of a defect condition (an optional logical operator, parentheses, a field, a
 * relational operator and a value) and renders it as text through Condition. Edits follow a fixed
 * order: BeginEdit copies the current values into a separate snapshot instance and opens a
 * LogSettingInfo keyed by Guid. Then either CancelEdit copies the snapshot back and drops the log,
 * or EndEdit fills the log with column entries and stamps it for tbDefectDefineDetail. The
 * snapshot, the m_Editing flag and the inherited propertyUpdatedLog are the state these three
 * methods share, and Guid, OrderId and their display-name keys are inherited from
 * EntityObjectBase.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 描述:瑕疵定义明细信息&lt;br&gt;
    /// 创建时间:2017-03-10 09:28:04&lt;br&gt;
    /// </summary>
    public class DefectDefineDetailInfo : EntityObjectBase
    {
        /// <summary>
        /// 是否正在编辑状态
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// 当前编辑中的对象的原始数据
        /// </summary>
        DefectDefineDetailInfo _origianlDefectDefineDetailInfo;

        /// <summary>
        /// 瑕疵定义外键
        /// </summary>
        const string DefineGuid_DisplayName = "DefectDefineDetailInfo_DefineGuid";
        /// <summary>
        /// 逻辑运算符
        /// </summary>
        const string LogicalOperator_DisplayName = "DefectDefineDetailInfo_LogicalOperator";
        /// <summary>
        /// 左括号
        /// </summary>
        const string LeftParenthesis_DisplayName = "DefectDefineDetailInfo_LeftParenthesis";
        /// <summary>
        /// 比较字段
        /// </summary>
        const string ComparativeField_DisplayName = "DefectDefineDetailInfo_ComparativeField";
        /// <summary>
        /// 关系运算符
        /// </summary>
        const string RelationalOperator_DisplayName = "DefectDefineDetailInfo_RelationalOperator";
        /// <summary>
        /// 比较值
        /// </summary>
        const string ComparativeValue_DisplayName = "DefectDefineDetailInfo_ComparativeValue";
        /// <summary>
        /// 右括号
        /// </summary>
        const string RightParenthesis_DisplayName = "DefectDefineDetailInfo_RightParenthesis";

        /// <summary>
        /// 业务名称
        /// </summary>
        const string BusinessName_DisplayName = "DefectDefineDetailInfo_BusinessName";

        /// <summary>
        /// Each new row gets a fresh Guid string, and every clause part starts as an empty string
        /// rather than null, so a row that was never filled in still works in EndEdit, which calls
        /// GetType() and ToString() on each of these values.
        /// </summary>
        public DefectDefineDetailInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            DefineGuid = "";
            LogicalOperator = "";
            LeftParenthesis = "";
            ComparativeField = "";
            RelationalOperator = "";
            ComparativeValue = "";
            RightParenthesis = "";
        }


        /// <summary>
        /// 瑕疵定义外键
        /// </summary>
        [GridDisplay(DisplayName = DefineGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.None)]
        public string DefineGuid { get; set; }

        /// <summary>
        /// 逻辑运算符
        /// </summary>
        [GridDisplay(DisplayName = LogicalOperator_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.None)]
        public string LogicalOperator { get; set; }

        /// <summary>
        /// 左括号
        /// </summary>
        [GridDisplay(DisplayName = LeftParenthesis_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.None)]
        public string LeftParenthesis { get; set; }

        /// <summary>
        /// 比较字段
        /// </summary>
        [GridDisplay(DisplayName = ComparativeField_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.None)]
        public string ComparativeField { get; set; }

        /// <summary>
        /// 关系运算符
        /// </summary>
        [GridDisplay(DisplayName = RelationalOperator_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.None)]
        public string RelationalOperator { get; set; }

        /// <summary>
        /// 比较值
        /// </summary>
        [GridDisplay(DisplayName = ComparativeValue_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.None)]
        public string ComparativeValue { get; set; }

        /// <summary>
        /// 右括号
        /// </summary>
        [GridDisplay(DisplayName = RightParenthesis_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.None)]
        public string RightParenthesis { get; set; }

        /// <summary>
        /// Renders the clause as one text fragment with each part preceded by a single space;
        /// DefectDefineInfo.Condition appends these fragments row after row to build the full
        /// expression.
        /// </summary>
        public string Condition
        {
            get
            {
                // For "AND", "(", "Width", ">", "5", ")" this gives " AND ( Width > 5 )". Empty
                // parts still keep their spaces, so a row holding only "Width", ">" and "5" gives
                // "   Width > 5 ", and a fully blank row gives six spaces. A null part is rendered
                // by string.Format as empty text.
                string condition = string.Format(" {0} {1} {2} {3} {4} {5}", LogicalOperator, LeftParenthesis, ComparativeField, RelationalOperator, ComparativeValue, RightParenthesis);
                return condition;
            }
        }

        /// <summary>
        /// 创建副本
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies every field as it stands; the copy then leaves the source's
            // edit and pending log behind.
            DefectDefineDetailInfo _tmpObj = MemberwiseClone() as DefectDefineDetailInfo;
            // A fresh key makes the copy a record of its own instead of a second object carrying
            // the source's Guid.
            _tmpObj.Guid = System.Guid.NewGuid().ToString();
            _tmpObj.m_Editing = false;
            // MemberwiseClone copies the log reference, so without this line the copy and the
            // source would add entries to the same LogSettingInfo object.
            _tmpObj.propertyUpdatedLog = null;
            return _tmpObj as object;
        }

        /// <summary>
        /// 开始编辑
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // A second BeginEdit during a session is ignored, so the snapshot and the log keep the
            // values and the operation type from the first call until CancelEdit or EndEdit ends
            // the session.
            if (!m_Editing)
            {
                // The snapshot is a separate instance. Its constructor's new Guid is overwritten
                // on the next line, so it holds the row's current key. Copying string references
                // is enough because strings are immutable, and later assignments to this row
                // cannot alter them.
                _origianlDefectDefineDetailInfo = new DefectDefineDetailInfo();
                _origianlDefectDefineDetailInfo.Guid = Guid;
                _origianlDefectDefineDetailInfo.DefineGuid = DefineGuid;
                _origianlDefectDefineDetailInfo.LogicalOperator = LogicalOperator;
                _origianlDefectDefineDetailInfo.LeftParenthesis = LeftParenthesis;
                _origianlDefectDefineDetailInfo.ComparativeField = ComparativeField;
                _origianlDefectDefineDetailInfo.RelationalOperator = RelationalOperator;
                _origianlDefectDefineDetailInfo.ComparativeValue = ComparativeValue;
                _origianlDefectDefineDetailInfo.RightParenthesis = RightParenthesis;
                // OrderId is copied as well, so a change of position can be undone by CancelEdit
                // and compared in EndEdit. Condition is derived from the other parts and needs no
                // copy.
                _origianlDefectDefineDetailInfo.OrderId = OrderId;

                // The flag is set only after the snapshot is complete; CancelEdit and EndEdit read
                // the snapshot only while this flag is true.
                m_Editing = true;

                // Each session gets a new log that records the operation type passed by the caller
                // and the key at the start; EndEdit later fills its DetailList or sets it back to
                // null.
                propertyUpdatedLog = new LogSettingInfo();
                propertyUpdatedLog.OperationType = opertationType;
                propertyUpdatedLog.PrimaryKey = Guid;
            }
        }

        /// <summary>
        /// 取消编辑
        /// </summary>
        public override void CancelEdit()
        {
            // Outside a session there is no snapshot to read from, so the call does nothing.
            if (m_Editing)
            {
                // Every field copied in BeginEdit is restored, Guid included, so an edit that
                // changed the key is undone together with the clause parts.
                Guid = _origianlDefectDefineDetailInfo.Guid;
                DefineGuid = _origianlDefectDefineDetailInfo.DefineGuid;
                LogicalOperator = _origianlDefectDefineDetailInfo.LogicalOperator;
                LeftParenthesis = _origianlDefectDefineDetailInfo.LeftParenthesis;
                ComparativeField = _origianlDefectDefineDetailInfo.ComparativeField;
                RelationalOperator = _origianlDefectDefineDetailInfo.RelationalOperator;
                ComparativeValue = _origianlDefectDefineDetailInfo.ComparativeValue;
                RightParenthesis = _origianlDefectDefineDetailInfo.RightParenthesis;
                OrderId = _origianlDefectDefineDetailInfo.OrderId;

                m_Editing = false;
                // Dropping both the snapshot and the log returns the row to its non-editing state,
                // and the next BeginEdit builds both anew.
                _origianlDefectDefineDetailInfo = null;

                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑
        /// </summary>
        public override void EndEdit()
        {
            // EndEdit acts only inside a session. The flag is cleared before anything else, so the
            // session ends even when the early return below is taken.
            if (m_Editing)
            {
                m_Editing = false;
                // With no log there is nothing to record, so the method stops here.
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete record all nine columns (Guid, DefineGuid, the six clause parts
                // and OrderId) with an empty OldValue, treating the whole row as new or removed
                // content. ColumnType and NewValue come from GetType() and ToString() on each
                // value, so every property must be non-null at this point.
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "DefineGuid",
                        ColumnAlias = LanguageHelper.GetValue(DefineGuid_DisplayName),
                        ColumnType = DefineGuid.GetType().ToString(),
                        NewValue = DefineGuid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "LogicalOperator",
                        ColumnAlias = LanguageHelper.GetValue(LogicalOperator_DisplayName),
                        ColumnType = LogicalOperator.GetType().ToString(),
                        NewValue = LogicalOperator.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "LeftParenthesis",
                        ColumnAlias = LanguageHelper.GetValue(LeftParenthesis_DisplayName),
                        ColumnType = LeftParenthesis.GetType().ToString(),
                        NewValue = LeftParenthesis.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ComparativeField",
                        ColumnAlias = LanguageHelper.GetValue(ComparativeField_DisplayName),
                        ColumnType = ComparativeField.GetType().ToString(),
                        NewValue = ComparativeField.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "RelationalOperator",
                        ColumnAlias = LanguageHelper.GetValue(RelationalOperator_DisplayName),
                        ColumnType = RelationalOperator.GetType().ToString(),
                        NewValue = RelationalOperator.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ComparativeValue",
                        ColumnAlias = LanguageHelper.GetValue(ComparativeValue_DisplayName),
                        ColumnType = ComparativeValue.GetType().ToString(),
                        NewValue = ComparativeValue.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "RightParenthesis",
                        ColumnAlias = LanguageHelper.GetValue(RightParenthesis_DisplayName),
                        ColumnType = RightParenthesis.GetType().ToString(),
                        NewValue = RightParenthesis.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = OrderId.GetType().ToString(),
                        NewValue = OrderId.ToString(),
                        OldValue = ""
                    });
                }
                // Edit records only columns whose current value differs from the snapshot, with
                // both old and new text. String != compares content, so assigning an equal string
                // adds no entry. An operation type other than Add, Delete or Edit adds nothing in
                // either branch.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // A changed key is logged like any other column, and the log's PrimaryKey is
                    // moved to the new key further down.
                    if (_origianlDefectDefineDetailInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.Guid.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.DefineGuid != DefineGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "DefineGuid",
                            ColumnAlias = LanguageHelper.GetValue(DefineGuid_DisplayName),
                            ColumnType = DefineGuid.GetType().ToString(),
                            NewValue = DefineGuid.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.DefineGuid.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.LogicalOperator != LogicalOperator)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "LogicalOperator",
                            ColumnAlias = LanguageHelper.GetValue(LogicalOperator_DisplayName),
                            ColumnType = LogicalOperator.GetType().ToString(),
                            NewValue = LogicalOperator.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.LogicalOperator.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.LeftParenthesis != LeftParenthesis)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "LeftParenthesis",
                            ColumnAlias = LanguageHelper.GetValue(LeftParenthesis_DisplayName),
                            ColumnType = LeftParenthesis.GetType().ToString(),
                            NewValue = LeftParenthesis.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.LeftParenthesis.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.ComparativeField != ComparativeField)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ComparativeField",
                            ColumnAlias = LanguageHelper.GetValue(ComparativeField_DisplayName),
                            ColumnType = ComparativeField.GetType().ToString(),
                            NewValue = ComparativeField.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.ComparativeField.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.RelationalOperator != RelationalOperator)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "RelationalOperator",
                            ColumnAlias = LanguageHelper.GetValue(RelationalOperator_DisplayName),
                            ColumnType = RelationalOperator.GetType().ToString(),
                            NewValue = RelationalOperator.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.RelationalOperator.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.ComparativeValue != ComparativeValue)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ComparativeValue",
                            ColumnAlias = LanguageHelper.GetValue(ComparativeValue_DisplayName),
                            ColumnType = ComparativeValue.GetType().ToString(),
                            NewValue = ComparativeValue.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.ComparativeValue.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.RightParenthesis != RightParenthesis)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "RightParenthesis",
                            ColumnAlias = LanguageHelper.GetValue(RightParenthesis_DisplayName),
                            ColumnType = RightParenthesis.GetType().ToString(),
                            NewValue = RightParenthesis.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.RightParenthesis.ToString()
                        });
                    }
                    if (_origianlDefectDefineDetailInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlDefectDefineDetailInfo.OrderId.ToString()
                        });
                    }
                }

                // An empty DetailList means nothing changed, or the operation type was none of the
                // three handled above. The log is then discarded, so propertyUpdatedLog is null
                // rather than an empty record.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    // Only a log that is kept receives its business name from LanguageHelper, a
                    // local-time stamp in yyyy-MM-dd HH:mm:ss form, and its table name.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // PrimaryKey is set again because Guid may have changed since BeginEdit stored
                    // it; the log then carries the key the row has now.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbDefectDefineDetail";
                }
                // Releasing the snapshot completes the session. A later CancelEdit does nothing
                // because m_Editing is already false.
                _origianlDefectDefineDetailInfo = null;
            }
        }
    }
}
