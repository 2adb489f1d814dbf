/*
 * Holds an NG count for one algorithm, linked to a statistics record, with the same
 * snapshot-and-log edit cycle that AlgorithmParamInfo uses. BeginEdit copies Guid,
 * StatisticsDataGuid, AlgorithmGuid, NgNum and OrderId into a private snapshot and opens a
 * LogSettingInfo keyed by the current Guid. CancelEdit restores those values and drops the log.
 * EndEdit writes every column for Add or Delete and only the changed ones for Edit, then nulls an
 * empty log or stamps it for tbAlgorithmStatistics. The m_Editing flag gates all three methods, so
 * BeginEdit must come first.
 */
using System;
using JALRERIX.Entity;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 算法统计实体类
    /// </summary>
    public class AlgorithmStatisticsInfo : EntityObjectBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AlgorithmStatisticsInfo()
        {
            // Each new row gets its own freshly generated GUID string. The two link fields start
            // as empty text and the count starts at zero.
            Guid = System.Guid.NewGuid().ToString();
            StatisticsDataGuid = "";
            AlgorithmGuid = "";
            NgNum = 0;
        }


        #region 实体属性
        /// <summary>
        /// 统计GUID
        /// </summary>
        private const string StatisticsDataGuid_DisplayName = "AlgorithmStatisticsInfo_StatisticsDataGuid";
        /// <summary>
        /// 统计GUID ColumnName：StatisticsDataGuid ColumnAlias：统计GUID
        /// </summary>
        [GridDisplay(DisplayName = StatisticsDataGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public String StatisticsDataGuid { get; set; }


        /// <summary>
        /// 算法GUID
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "AlgorithmStatisticsInfo_AlgorithmGuid";
        /// <summary>
        /// 算法GUID ColumnName：AlgorithmGuid ColumnAlias：算法GUID
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public String AlgorithmGuid { get; set; }


        /// <summary>
        /// NG张数
        /// </summary>
        private const string NgNum_DisplayName = "AlgorithmStatisticsInfo_NgNum";
        /// <summary>
        /// NG张数 ColumnName：NgNum ColumnAlias：NG张数
        /// </summary>
        [GridDisplay(DisplayName = NgNum_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public int NgNum { get; set; }

        /// <summary>
        /// 业务名称
        /// </summary>
        private const string BusinessName_DisplayName = "AlgorithmStatisticsInfo_BusinessName";
        #endregion

        #region EntityObjectBase 成员

        /// <summary>
        /// 克隆实体类
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone also copies the private edit flag and snapshot reference, so a clone
            // made in the middle of an edit starts out in the same edit state.
            AlgorithmStatisticsInfo model = this.MemberwiseClone() as AlgorithmStatisticsInfo;

            //若有引用类型,要进行按类克隆
            model.Guid = System.Guid.NewGuid().ToString();

            // Only Guid differs from the source, which lets the copy be stored as a separate row
            // with the same counts.
            return model;
        }

        #region 状态管理方法

        /// <summary>
        /// Set by BeginEdit and cleared by CancelEdit or EndEdit. It keeps a second BeginEdit from
        /// replacing the snapshot.
        /// </summary>
        private bool m_Editing = false;

        /// <summary>
        /// Values captured at BeginEdit, used both to undo and to detect changes. It is null when
        /// no edit is open.
        /// </summary>
        private AlgorithmStatisticsInfo _origianlAlgorithmStatisticsInfo = null;

        /// <summary>
        /// 开始修改时保存原始对象
        /// </summary>
        /// <param name="opertationType">操作类型(添加,编辑,删除)</param>
        public override void BeginEdit(OperationType opertationType)
        {
            // A repeated BeginEdit is ignored, and the first call's operation type and snapshot
            // are kept.
            if (!m_Editing)
            {
                // The snapshot is built field by field so it keeps the current Guid. A Clone would
                // have generated a new one and broken both the restore and the Guid comparison.
                this._origianlAlgorithmStatisticsInfo = new AlgorithmStatisticsInfo()
                {
                    Guid = this.Guid,
                    StatisticsDataGuid = this.StatisticsDataGuid,
                    AlgorithmGuid = this.AlgorithmGuid,
                    NgNum = this.NgNum,
                    OrderId = this.OrderId
                };

                this.m_Editing = true;

                // Unlike AlgorithmParamInfo, PrimaryKey is set at BeginEdit as well. EndEdit
                // overwrites it with the Guid at that point, so the final key reflects any Guid
                // change.
                this.propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid,
                };
            }
        }

        /// <summary>
        /// 取消修改时，用保存的原始对象覆盖当前对象
        /// </summary>
        public override void CancelEdit()
        {
            // Without an open edit there is no snapshot, so nothing is restored.
            if (this.m_Editing)
            {
                // All five snapshot values are written back, including Guid and the inherited
                // OrderId.
                this.Guid = this._origianlAlgorithmStatisticsInfo.Guid;
                this.StatisticsDataGuid = this._origianlAlgorithmStatisticsInfo.StatisticsDataGuid;
                this.AlgorithmGuid = this._origianlAlgorithmStatisticsInfo.AlgorithmGuid;
                this.NgNum = this._origianlAlgorithmStatisticsInfo.NgNum;
                this.OrderId = this._origianlAlgorithmStatisticsInfo.OrderId;

                this.m_Editing = false;
                this._origianlAlgorithmStatisticsInfo = null;
                // Dropping the log means a cancelled edit leaves no change record behind.
                this.propertyUpdatedLog = null;

            }
        }

        /// <summary>
        /// 结束编辑时,丢弃原始对象
        /// </summary>
        public override void EndEdit()
        {
            if (this.m_Editing)
            {
                // The edit is marked closed before logging starts. The early return below
                // therefore also ends the edit, though it leaves the snapshot reference set.
                this.m_Editing = false;

                if (this.propertyUpdatedLog == null)
                {
                    return;
                }
                //增加与修改记录属性值
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // For Add and Delete, all five columns from Guid to OrderId are logged with an
                    // empty OldValue.
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "StatisticsDataGuid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(StatisticsDataGuid_DisplayName),
                        ColumnType = this.StatisticsDataGuid.GetType().ToString(),
                        NewValue = this.StatisticsDataGuid.ToString(),
                        OldValue = "",
                    });
                    
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "AlgorithmGuid",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                        ColumnType = this.AlgorithmGuid.GetType().ToString(),
                        NewValue = this.AlgorithmGuid.ToString(),
                        OldValue = "",
                    });
                    
                    // NgNum logs as "System.Int32". For example, a count of 7 gives NewValue "7".
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = this.propertyUpdatedLog.Guid,
                        ColumnName = "NgNum",
                        ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(NgNum_DisplayName),
                        ColumnType = this.NgNum.GetType().ToString(),
                        NewValue = this.NgNum.ToString(),
                        OldValue = "",
                    });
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
                // Only Edit is compared against the snapshot. An operation type other than Add,
                // Delete or Edit adds no rows and ends with a null log.
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (this._origianlAlgorithmStatisticsInfo.Guid != this.Guid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = this._origianlAlgorithmStatisticsInfo.Guid.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmStatisticsInfo.StatisticsDataGuid != this.StatisticsDataGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "StatisticsDataGuid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(StatisticsDataGuid_DisplayName),
                            ColumnType = this.StatisticsDataGuid.GetType().ToString(),
                            NewValue = this.StatisticsDataGuid.ToString(),
                            OldValue = this._origianlAlgorithmStatisticsInfo.StatisticsDataGuid.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmStatisticsInfo.AlgorithmGuid != this.AlgorithmGuid)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "AlgorithmGuid",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(AlgorithmGuid_DisplayName),
                            ColumnType = this.AlgorithmGuid.GetType().ToString(),
                            NewValue = this.AlgorithmGuid.ToString(),
                            OldValue = this._origianlAlgorithmStatisticsInfo.AlgorithmGuid.ToString(),
                        });

                    }
                    // A changed count produces one row. Going from 2 to 5 records OldValue "2" and
                    // NewValue "5".
                    if (this._origianlAlgorithmStatisticsInfo.NgNum != this.NgNum)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "NgNum",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(NgNum_DisplayName),
                            ColumnType = this.NgNum.GetType().ToString(),
                            NewValue = this.NgNum.ToString(),
                            OldValue = this._origianlAlgorithmStatisticsInfo.NgNum.ToString(),
                        });

                    }
                    if (this._origianlAlgorithmStatisticsInfo.OrderId != this.OrderId)
                    {
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = this.propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = this._origianlAlgorithmStatisticsInfo.OrderId.ToString(),
                        });

                    }
                }

                // An Edit with no differences leaves DetailList empty, and the log is then set to
                // null.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                {
                    this.propertyUpdatedLog = null;
                }
                else
                {
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    // CreateDate is local time, written as year-month-day and 24-hour time.
                    this.propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbAlgorithmStatistics";
                }

                // The snapshot is released, while the finished log stays on propertyUpdatedLog for
                // the caller.
                this._origianlAlgorithmStatisticsInfo = null;
            }
        }


        #endregion


        #endregion
    }
}
