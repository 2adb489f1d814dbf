/*
 * Holds a defect definition: two key strings (AlgorithmGuid and DefectShowGuid), an enabled flag,
 * and an ordered list of DefectDefineDetailInfo rows whose clause texts Condition joins into one
 * expression. Editing uses the same BeginEdit, CancelEdit and EndEdit sequence as the detail rows.
 * It snapshots only Guid, AlgorithmGuid, DefectShowGuid, IsEnable and OrderId, and writes its log
 * for tbDefectDefine. DefectShowInfo and DefectDefineDetailList sit outside that cycle: they are
 * neither restored on cancel nor compared or logged.
 */
using System;
using JALRERIX.Infrastructure;
using System.Collections.Generic;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 描述:缺陷定义信息&lt;br&gt;
    /// 创建时间:2017-03-10 09:27:53&lt;br&gt;
    /// </summary>
    public class DefectDefineInfo : EntityObjectBase
    {
        /// <summary>
        /// 是否正在编辑状态
        /// </summary>
        bool m_Editing = false;
        /// <summary>
        /// 当前编辑中的对象的原始数据
        /// </summary>
        DefectDefineInfo _origianlDefectDefineInfo;

        /// <summary>
        /// 算法结果外键
        /// </summary>
        const string AlgorithmGuid_DisplayName = "DefectDefineInfo_AlgorithmGuid";
        /// <summary>
        /// 瑕疵展示外键
        /// </summary>
        const string DefectShowGuid_DisplayName = "DefectDefineInfo_DefectShowGuid";
        /// <summary>
        /// 是否启用
        /// </summary>
        const string IsEnable_DisplayName = "DefectDefineInfo_IsEnable";

        /// <summary>
        /// 业务名称
        /// </summary>
        const string BusinessName_DisplayName = "DefectDefineInfo_BusinessName";

        /// <summary>
        /// A new definition gets a fresh Guid, empty key strings and IsEnable false. DefectShowInfo
        /// and DefectDefineDetailList stay null, and Condition copes with a null list.
        /// </summary>
        public DefectDefineInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            AlgorithmGuid = "";
            DefectShowGuid = "";
            IsEnable = false;
        }


        /// <summary>
        /// 算法结果外键
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.None)]
        public string AlgorithmGuid { get; set; }

        /// <summary>
        /// 瑕疵展示外键
        /// </summary>
        [GridDisplay(DisplayName = DefectShowGuid_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.None)]
        public string DefectShowGuid { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        [GridDisplay(DisplayName = IsEnable_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.None)]
        public bool IsEnable { get; set; }

        /// <summary>
        /// Not set by the constructor, and not included in the snapshot, the restore or the change
        /// log, so edits to it inside a session are neither undone nor recorded.
        /// </summary>
        public DefectShowInfo DefectShowInfo { get; set; }

        /// <summary>
        /// Condition concatenates these rows in list order, so a row's LogicalOperator and
        /// parentheses take effect relative to the rows before and after it. Changes to the list
        /// are outside the edit snapshot and the log.
        /// </summary>
        public List<DefectDefineDetailInfo> DefectDefineDetailList { get; set; }

        public string Condition
        {
            get
            {
                string condition = string.Empty;
                // The list is walked in order, so the order of the rows decides where operators
                // and parentheses fall. An empty or unassigned list gives an empty string.
                foreach (var item in DefectDefineDetailList ?? new List<DefectDefineDetailInfo>())
                {
                    // Rows rendering "  A > 1 " and " AND  B < 2 " give "  A > 1  AND  B < 2 ".
                    // Spacing is not normalised, and each += builds a new string, so the work
                    // grows with the number of rows.
                    condition += item.Condition;
                }
                return condition;
            }
        }

        /// <summary>
        /// 创建副本
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone is shallow: the copy holds the same DefectShowInfo object and the
            // same DefectDefineDetailList instance as the source, so adding or removing rows
            // through one shows in the other.
            DefectDefineInfo _tmpObj = MemberwiseClone() as DefectDefineInfo;
            _tmpObj.Guid = System.Guid.NewGuid().ToString();
            return _tmpObj as object;
        }

        /// <summary>
        /// 开始编辑
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // Ignored while a session is open, so the first call's snapshot and operation type
            // stay in force until CancelEdit or EndEdit.
            if (!m_Editing)
            {
                // The snapshot is a separate instance holding just the five tracked values. Its
                // constructor-made Guid is replaced with the current key on the next line.
                _origianlDefectDefineInfo = new DefectDefineInfo();
                _origianlDefectDefineInfo.Guid = Guid;
                _origianlDefectDefineInfo.AlgorithmGuid = AlgorithmGuid;
                _origianlDefectDefineInfo.DefectShowGuid = DefectShowGuid;
                _origianlDefectDefineInfo.IsEnable = IsEnable;
                _origianlDefectDefineInfo.OrderId = OrderId;

                m_Editing = true;

                // A new log per session, carrying the caller's operation type and the starting
                // key; EndEdit later fills it or sets it to null.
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
            // Without an open session there is no snapshot, so nothing happens.
            if (m_Editing)
            {
                // The five snapshotted values are restored, key included. Rows added to or removed
                // from DefectDefineDetailList during the session remain as they are.
                Guid = _origianlDefectDefineInfo.Guid;
                AlgorithmGuid = _origianlDefectDefineInfo.AlgorithmGuid;
                DefectShowGuid = _origianlDefectDefineInfo.DefectShowGuid;
                IsEnable = _origianlDefectDefineInfo.IsEnable;
                OrderId = _origianlDefectDefineInfo.OrderId;

                m_Editing = false;
                _origianlDefectDefineInfo = null;

                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑
        /// </summary>
        public override void EndEdit()
        {
            // EndEdit has the same flow as in the detail row: the flag is cleared first, and the
            // method returns early when there is no log.
            if (m_Editing)
            {
                m_Editing = false;
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                // Add and Delete log all five columns with an empty OldValue. IsEnable is written
                // through bool.ToString(), so its NewValue is "True" or "False".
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
                        ColumnName = "AlgorithmGuid",
                        ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                        ColumnType = AlgorithmGuid.GetType().ToString(),
                        NewValue = AlgorithmGuid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "DefectShowGuid",
                        ColumnAlias = LanguageHelper.GetValue(DefectShowGuid_DisplayName),
                        ColumnType = DefectShowGuid.GetType().ToString(),
                        NewValue = DefectShowGuid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "IsEnable",
                        ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                        ColumnType = IsEnable.GetType().ToString(),
                        NewValue = IsEnable.ToString(),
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
                // Edit logs only columns that differ from the snapshot. IsEnable compares
                // booleans, and the key strings compare by content.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlDefectDefineInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlDefectDefineInfo.Guid.ToString()
                        });
                    }
                    if (_origianlDefectDefineInfo.AlgorithmGuid != AlgorithmGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "AlgorithmGuid",
                            ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                            ColumnType = AlgorithmGuid.GetType().ToString(),
                            NewValue = AlgorithmGuid.ToString(),
                            OldValue = _origianlDefectDefineInfo.AlgorithmGuid.ToString()
                        });
                    }
                    if (_origianlDefectDefineInfo.DefectShowGuid != DefectShowGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "DefectShowGuid",
                            ColumnAlias = LanguageHelper.GetValue(DefectShowGuid_DisplayName),
                            ColumnType = DefectShowGuid.GetType().ToString(),
                            NewValue = DefectShowGuid.ToString(),
                            OldValue = _origianlDefectDefineInfo.DefectShowGuid.ToString()
                        });
                    }
                    if (_origianlDefectDefineInfo.IsEnable != IsEnable)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsEnable",
                            ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = IsEnable.GetType().ToString(),
                            NewValue = IsEnable.ToString(),
                            OldValue = _origianlDefectDefineInfo.IsEnable.ToString()
                        });
                    }
                    if (_origianlDefectDefineInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlDefectDefineInfo.OrderId.ToString()
                        });
                    }
                }

                // With no entries, propertyUpdatedLog becomes null. Otherwise it is stamped with
                // the business name, the local time, the current Guid and tbDefectDefine.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The key is read again here because Guid may have changed since BeginEdit
                    // recorded it.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbDefectDefine";
                }
                // The snapshot is dropped, which completes the session; m_Editing is already
                // false.
                _origianlDefectDefineInfo = null;
            }
        }
    }
}
