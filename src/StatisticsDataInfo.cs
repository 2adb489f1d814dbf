/*
 * Holds one statistics record (a time string, a total count and an NG count) plus two detail
 * lists, and logs changes to the scalar fields. Between BeginEdit and EndEdit, a snapshot of Guid,
 * StatisticsTime, Total, NgNum and OrderId is kept. CancelEdit writes those values back. EndEdit
 * turns them into detail rows on propertyUpdatedLog: all five columns for Add or Delete, and only
 * the changed columns for Edit. The log is then either dropped or stamped with table
 * tbStatisticsData. The two lists are never snapshotted, restored or logged.
 */
using System;
using System.Collections.Generic;
using JALRERIX.Infrastructure;
using System.ComponentModel;
using System.Xml.Serialization;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 统计数据
    /// </summary>
    public class StatisticsDataInfo:EntityObjectBase
    {
        /// <summary>
        /// True while an edit is open. BeginEdit, CancelEdit and EndEdit all branch on it, so
        /// repeated calls do nothing.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Holds the scalar values as they were at BeginEdit. Used for CancelEdit restores and Edit
        /// comparisons; null outside an edit.
        /// </summary>
        private StatisticsDataInfo _origianlStatisticsDataInfo;

        private const string StatisticsTime_DisplayName = "StatisticsDataInfo_StatisticsTime";
        private const string Total_DisplayName = "StatisticsDataInfo_Total";
        private const string NgNum_DisplayName = "StatisticsDataInfo_NgNum";
        private const string BusinessName_DisplayName = "StatisticsDataInfo_BusinessName";
        /// <summary>
        /// Scalars start as "" and 0, so EndEdit can call GetType() and ToString() on them.
        /// AlgorithmStatistics and DefectStatistics are not assigned and start as null.
        /// </summary>
        public StatisticsDataInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            StatisticsTime = "";
            Total = 0;
            NgNum = 0;
        }

        /// <summary>
        /// 统计时间
        /// </summary>
        [GridDisplay(DisplayName = StatisticsTime_DisplayName, Order = 2, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string StatisticsTime { get; set; }




        /// <summary>
        /// 数量
        /// </summary>
        [GridDisplay(DisplayName = Total_DisplayName, Order = 3, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public int Total { get; set; }




        /// <summary>
        /// NG数量
        /// </summary>
        [GridDisplay(DisplayName = NgNum_DisplayName, Order = 4, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public int NgNum { get; set; }

        /// <summary>
        /// 算法统计数据
        /// </summary>
        public List<AlgorithmStatisticsInfo> AlgorithmStatistics { get; set; }

        /// <summary>
        /// 缺陷统计数据
        /// </summary>
        public List<DefectStatisticsInfo> DefectStatistics { get; set; }

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares the same AlgorithmStatistics and
        /// DefectStatistics list objects with the original. Adding to one list shows in both. Only
        /// Guid is replaced.
        /// </summary>
        public override object Clone()
        {
            StatisticsDataInfo detail = this.MemberwiseClone() as StatisticsDataInfo;
            detail.Guid = System.Guid.NewGuid().ToString();



            return detail;
        }

        /// <summary>
        /// Unlike CameraInfo, this sets PrimaryKey on the new log immediately. EndEdit sets it
        /// again when the log is kept. A call while an edit is open is ignored.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot holds only the four scalar properties and OrderId; the two lists
                // stay null on it.
                _origianlStatisticsDataInfo = new StatisticsDataInfo()
                { Guid = this.Guid, StatisticsTime = this.StatisticsTime, Total = this.Total, NgNum = this.NgNum, OrderId = this.OrderId };

                m_Editing = true;
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,PrimaryKey=this.Guid
                };
            }
        }

        /// <summary>
        /// Restores the five snapshot values, closes the edit and discards the log, so nothing is
        /// recorded. List contents changed during the edit are not undone.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = _origianlStatisticsDataInfo.Guid;
                this.StatisticsTime = _origianlStatisticsDataInfo.StatisticsTime;
                this.Total = _origianlStatisticsDataInfo.Total;
                this.NgNum = _origianlStatisticsDataInfo.NgNum;
                this.OrderId = _origianlStatisticsDataInfo.OrderId;

                m_Editing = false;
                _origianlStatisticsDataInfo = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Builds the detail rows and decides whether the log survives. The flag is cleared first,
        /// so a failure while building rows still leaves the edit closed.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                m_Editing = false;
                if (propertyUpdatedLog != null)
                {
                    #region 添加修改日志
                    #region CreateLog
                    // Add and Delete always produce exactly five rows (Guid, StatisticsTime,
                    // Total, NgNum, OrderId), each with OldValue "".
                    if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        //主键
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = ""
                        });

                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "StatisticsTime",
                            ColumnAlias = LanguageHelper.GetValue(StatisticsTime_DisplayName),
                            ColumnType = this.StatisticsTime.GetType().ToString(),
                            NewValue = this.StatisticsTime.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Total",
                            ColumnAlias = LanguageHelper.GetValue(Total_DisplayName),
                            ColumnType = this.Total.GetType().ToString(),
                            NewValue = this.Total.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "NgNum",
                            ColumnAlias = LanguageHelper.GetValue(NgNum_DisplayName),
                            ColumnType = this.NgNum.GetType().ToString(),
                            NewValue = this.NgNum.ToString(),
                            OldValue = ""
                        });
                        
                         propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
    {
        LogGuid = propertyUpdatedLog.Guid,
        ColumnName ="OrderId",
        ColumnAlias=LanguageHelper.GetValue(OrderId_DisplayName),
        ColumnType=this.OrderId.GetType().ToString(),
        NewValue=this.OrderId.ToString(),
        OldValue="" 
    });



                    }
                    #endregion
                    #region Update Log

                    // Edit compares each of the five values with the snapshot and adds a row only
                    // where they differ.
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        if (this._origianlStatisticsDataInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = this.Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = this._origianlStatisticsDataInfo.Guid.ToString()
                            });
                        }
                        if (this._origianlStatisticsDataInfo.StatisticsTime != this.StatisticsTime)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "StatisticsTime",
                                ColumnAlias = LanguageHelper.GetValue(StatisticsTime_DisplayName),
                                ColumnType = this.StatisticsTime.GetType().ToString(),
                                NewValue = this.StatisticsTime.ToString(),
                                OldValue = this._origianlStatisticsDataInfo.StatisticsTime.ToString()
                            });
                        }
                        // Example: Total goes from 100 to 120. The row has ColumnType
                        // "System.Int32", NewValue "120" and OldValue "100".
                        if (this._origianlStatisticsDataInfo.Total != this.Total)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Total",
                                ColumnAlias = LanguageHelper.GetValue(Total_DisplayName),
                                ColumnType = this.Total.GetType().ToString(),
                                NewValue = this.Total.ToString(),
                                OldValue = this._origianlStatisticsDataInfo.Total.ToString()
                            });
                        }
                        if (this._origianlStatisticsDataInfo.NgNum != this.NgNum)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "NgNum",
                                ColumnAlias = LanguageHelper.GetValue(NgNum_DisplayName),
                                ColumnType = this.NgNum.GetType().ToString(),
                                NewValue = this.NgNum.ToString(),
                                OldValue = this._origianlStatisticsDataInfo.NgNum.ToString()
                            });
                        }
                       
                          if (this._origianlStatisticsDataInfo.OrderId != this.OrderId)
    {
        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
        {
            LogGuid = propertyUpdatedLog.Guid,
            ColumnName = "OrderId",
            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
            ColumnType = this.OrderId.GetType().ToString(),
            NewValue = this.OrderId.ToString(),
            OldValue = this._origianlStatisticsDataInfo.OrderId.ToString(),
        });        
    }


                    }
                    #endregion
                    // With no rows, the log becomes null. That happens with an unchanged Edit or
                    // with any other operation type.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        this.propertyUpdatedLog = null;
                    }
                    else
                    {
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // Overwrites the PrimaryKey set in BeginEdit with the current Guid, in
                        // case Guid was changed during the edit.
                        propertyUpdatedLog.PrimaryKey = this.Guid;
                        propertyUpdatedLog.TableName = "tbStatisticsData";
                    }

                    #endregion

                    // Reached only when a log existed; the snapshot is dropped after it has been
                    // compared.
                    _origianlStatisticsDataInfo = null;
                }


            }
        }
    }
}
