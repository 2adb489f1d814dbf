/*
 * Holds one row of defect counts (a StatisticsDataGuid string, a defect or category name and an NG
 * count) and tracks edits with an audit log. BeginEdit snapshots the fields and opens a
 * LogSettingInfo with the operation type and the current Guid. CancelEdit copies the snapshot back
 * and drops the log. EndEdit turns the differences into detail rows for table tbDefectStatistics.
 * The three methods share m_Editing, the snapshot and the inherited propertyUpdatedLog, so
 * CancelEdit and EndEdit only act after BeginEdit.
 */
using JALRERIX.Infrastructure;
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// GridDisplay Order values here run from 2 to 4. The matching *_DisplayName constants are the
    /// keys EndEdit passes to LanguageHelper.GetValue for the log's column aliases.
    /// </summary>
    public class DefectStatisticsInfo : EntityObjectBase
    {
        //记录是否处于编辑状态
        private bool m_Editing;
        //实体备份
        private DefectStatisticsInfo _origianlDefectStatisticsInfo;
        //显示属性"StatisticsDataGuid"关联的键
        private const string StatisticsDataGuid_DisplayName = "DefectStatisticsInfo_StatisticsDataGuid";
        //显示属性"DefectName"关联的键
        private const string DefectName_DisplayName = "DefectStatisticsInfo_DefectName";
        //显示属性"NgNum"关联的键
        private const string NgNum_DisplayName = "DefectStatisticsInfo_NgNum";
        //显示属性"BusinessName"关联的键
        private const string BusinessName_DisplayName = "DefectStatisticsInfo_BusinessName";
        public DefectStatisticsInfo()
        {
            // Each instance gets a random Guid. Strings start empty and NgNum at 0, so EndEdit's
            // GetType() and ToString() calls have non-null values to work on.
            Guid = System.Guid.NewGuid().ToString();
            StatisticsDataGuid = "";
            DefectName = "";
            NgNum = 0;
        }
        /// <summary>
        /// 统计数据Guid
        ///GridDisplay{DisplayName="DefectStatisticsInfo_StatisticsDataGuid",Order=2,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectStatisticsInfo_StatisticsDataGuid", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public string StatisticsDataGuid { get; set; }
        /// <summary>
        /// 缺陷名称(即分类名称)
        ///GridDisplay{DisplayName="DefectStatisticsInfo_DefectName",Order=3,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectStatisticsInfo_DefectName", Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public string DefectName { get; set; }
        /// <summary>
        /// 检出个数
        ///GridDisplay{DisplayName="DefectStatisticsInfo_NgNum",Order=4,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectStatisticsInfo_NgNum", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public int NgNum { get; set; }
        //复制对象
        public override Object Clone()
        {
            // Shallow copy with a fresh Guid; the copy also inherits m_Editing, the snapshot and
            // the pending log reference as they stand.
            DefectStatisticsInfo item = this.MemberwiseClone() as DefectStatisticsInfo;
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }
        //开启编辑状态
        public override void BeginEdit(OperationType opertationType)
        {
            // Ignored while a session is already open, so the first snapshot and operation type
            // win.
            if (!m_Editing)
            {
                // The snapshot holds exactly the columns CancelEdit restores and EndEdit compares,
                // OrderId included.
                _origianlDefectStatisticsInfo = new DefectStatisticsInfo()
                {
                    Guid = this.Guid,
                    StatisticsDataGuid = this.StatisticsDataGuid,
                    DefectName = this.DefectName,
                    NgNum = this.NgNum,
                    OrderId = this.OrderId,
                };
                //开启编辑状态
                m_Editing = true;
                // PrimaryKey is set here already, but EndEdit overwrites it with the Guid current
                // at that time, so a Guid changed during the edit ends up as the key.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType, PrimaryKey = this.Guid };
            }
        }

        //取消编辑状态
        public override void CancelEdit()
        {
            // No effect without an open session.
            if (m_Editing)
            {
                //放弃修改
                this.Guid = _origianlDefectStatisticsInfo.Guid;
                // Guid is rolled back along with the data columns.
                this.StatisticsDataGuid = _origianlDefectStatisticsInfo.StatisticsDataGuid;
                this.DefectName = _origianlDefectStatisticsInfo.DefectName;
                this.NgNum = _origianlDefectStatisticsInfo.NgNum;
                this.OrderId = _origianlDefectStatisticsInfo.OrderId;

                //退出编辑
                m_Editing = false;
                // Dropping the snapshot and the log means a later EndEdit records nothing.
                _origianlDefectStatisticsInfo = null;
                propertyUpdatedLog = null;
            }
        }
        //完成编辑状态
        public override void EndEdit()
        {
            // m_Editing is cleared before the null check, so the session closes even if no log is
            // built.
            if (m_Editing)
            {
                m_Editing = false;

                // A log nulled during the session yields no rows.
                if (propertyUpdatedLog == null)
                {
                    return;
                }

                //添加, 删除 
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete record every column with an empty OldValue. ColumnAlias is
                    // the localized text for each display key, and ColumnType is the runtime type
                    // name of the value.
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
                        ColumnName = "StatisticsDataGuid",
                        ColumnAlias = LanguageHelper.GetValue(StatisticsDataGuid_DisplayName),
                        ColumnType = StatisticsDataGuid.GetType().ToString(),
                        NewValue = StatisticsDataGuid.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "DefectName",
                        ColumnAlias = LanguageHelper.GetValue(DefectName_DisplayName),
                        ColumnType = DefectName.GetType().ToString(),
                        NewValue = DefectName.ToString(),
                        OldValue = "",
                    });
                    // NgNum is an int, so this row gets ColumnType "System.Int32" and, for a new
                    // entity, NewValue "0".
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "NgNum",
                        ColumnAlias = LanguageHelper.GetValue(NgNum_DisplayName),
                        ColumnType = NgNum.GetType().ToString(),
                        NewValue = NgNum.ToString(),
                        OldValue = "",
                    });
                    // OrderId, Guid_DisplayName and OrderId_DisplayName are inherited from the
                    // base class.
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
                    // Edit records only columns that differ from the snapshot, with both the old
                    // and the new text.
                    if (_origianlDefectStatisticsInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlDefectStatisticsInfo.Guid.ToString(),
                        });
                    }
                    // A string field set to null during the edit would make its ToString() call
                    // here throw.
                    if (_origianlDefectStatisticsInfo.StatisticsDataGuid != this.StatisticsDataGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "StatisticsDataGuid",
                            ColumnAlias = LanguageHelper.GetValue(StatisticsDataGuid_DisplayName),
                            ColumnType = StatisticsDataGuid.GetType().ToString(),
                            NewValue = StatisticsDataGuid.ToString(),
                            OldValue = _origianlDefectStatisticsInfo.StatisticsDataGuid.ToString(),
                        });
                    }
                    if (_origianlDefectStatisticsInfo.DefectName != this.DefectName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "DefectName",
                            ColumnAlias = LanguageHelper.GetValue(DefectName_DisplayName),
                            ColumnType = DefectName.GetType().ToString(),
                            NewValue = DefectName.ToString(),
                            OldValue = _origianlDefectStatisticsInfo.DefectName.ToString(),
                        });
                    }
                    // Worked case: editing NgNum from 3 to 5 adds one row with OldValue "3" and
                    // NewValue "5"; editing 3 to 3 adds nothing.
                    if (_origianlDefectStatisticsInfo.NgNum != this.NgNum)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "NgNum",
                            ColumnAlias = LanguageHelper.GetValue(NgNum_DisplayName),
                            ColumnType = NgNum.GetType().ToString(),
                            NewValue = NgNum.ToString(),
                            OldValue = _origianlDefectStatisticsInfo.NgNum.ToString(),
                        });
                    }
                    if (_origianlDefectStatisticsInfo.OrderId != this.OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlDefectStatisticsInfo.OrderId.ToString(),
                        });
                    }
                }
                //编辑没有变更数据
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    // With no rows, for example after an Edit that changed nothing, the log is
                    // discarded.
                    propertyUpdatedLog = null;
                }
                else
                {
                    // Only a non-empty log is completed: localized business name, local time as
                    // yyyy-MM-dd HH:mm:ss text, the current Guid as PrimaryKey, and table
                    // tbDefectStatistics.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbDefectStatistics";
                }

                // The snapshot is released; the finished log remains in propertyUpdatedLog.
                _origianlDefectStatisticsInfo = null;
            }
        }
    }
}
