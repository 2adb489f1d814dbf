/*
 * Holds the system-wide settings record, whose only field of its own is an integer Version, and
 * turns edits to it into audit-log details. BeginEdit snapshots Guid, Version and OrderId and
 * opens a LogSettingInfo. CancelEdit restores those three values and drops the log, while EndEdit
 * turns the snapshot comparison into log details tagged with the table name tbSystemSetting. The
 * m_Editing flag makes a repeated BeginEdit, or a CancelEdit or EndEdit without an open edit, do
 * nothing.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SystemSettingInfo : EntityObjectBase
    {
        /// <summary>
        /// true: 编辑状态， false:正常状态
        /// </summary>
        bool m_Editing;

        /// <summary>
        /// Snapshot taken by BeginEdit and set back to null by CancelEdit and EndEdit, so it is
        /// non-null only while m_Editing is true.
        /// </summary>
        SystemSettingInfo _origianlSystemSettingInfo;

        #region 显示属性

        /// <summary>
        /// 显示属性
        /// </summary>
        const string
            BusinessName_DisplayName = "SystemSettingInfo_BusinessName",
            Version_DisplayName = "SystemSettingInfo_Version";

        #endregion

        /// <summary>
        /// 基础设置
        /// </summary>
        public SystemSettingInfo()
        {
            // A new record gets a fresh GUID key, and Version starts at 0.
            Guid = System.Guid.NewGuid().ToString();

            Version = 0;
        }

        /// <summary>
        /// 版本号
        /// 这个字段专门修改程序结构时用的，但凡修改了程序的数据结构，必须修改这个版本号
        /// 用于程序启动时，自动清理系统数据表
        /// </summary>
        [GridDisplay(DisplayName = Version_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.TextBox)]
        public int Version { get; set; }

        #region IEditableObject Interface
        /// <summary>
        /// 复制对象
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy that also shares the snapshot and log
            // references and the m_Editing flag. Only the GUID is replaced, so the copy has its
            // own key.
            SystemSettingInfo atr = this.MemberwiseClone() as SystemSettingInfo;
            atr.Guid = System.Guid.NewGuid().ToString();
            return atr;
        }

        /// <summary>
        /// 开始编辑对象
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // Only the first BeginEdit of a session takes effect; a later call keeps the earlier
            // snapshot and log.
            if (m_Editing != true)
            {
                // The snapshot holds exactly the three columns that CancelEdit restores and
                // EndEdit compares. The throwaway GUID made by the constructor is overwritten by
                // the initializer.
                _origianlSystemSettingInfo = new SystemSettingInfo()
                {
                    Guid = this.Guid,
                    Version=this.Version,
                    OrderId = this.OrderId
                };
                m_Editing = true;

                // The stored operation type later decides whether EndEdit logs all three columns
                // or only the changed ones.
                propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid
                };
            }
        }

        /// <summary>
        /// 取消编辑对象
        /// </summary>
        public override void CancelEdit()
        {
            // Without an open edit there is no snapshot to restore, so the call does nothing.
            if (m_Editing == true)
            {
                this.Guid = _origianlSystemSettingInfo.Guid;
                this.Version = _origianlSystemSettingInfo.Version;
                this.OrderId = _origianlSystemSettingInfo.OrderId;
                m_Editing = false;

                // Dropping the snapshot and the pending log closes the session, so a following
                // EndEdit records nothing.
                _origianlSystemSettingInfo = null;

                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑对象
        /// </summary>
        public override void EndEdit()
        {
            // Only closes an open edit; a second call, or a call without BeginEdit, does nothing.
            if (m_Editing == true)
            {
                m_Editing = false;

                if (propertyUpdatedLog != null)
                {
                    // Add and Delete log all three columns with an empty OldValue. A new record
                    // with Version 0, for example, gets a Version detail whose NewValue is "0".
                    if (propertyUpdatedLog.OperationType == OperationType.Add ||
                        propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Version",
                            ColumnAlias = LanguageHelper.GetValue(Version_DisplayName),
                            ColumnType = Version.GetType().ToString(),
                            NewValue = this.Version.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = "",
                        });
                    }
                    // For Edit, only changed columns are logged. Raising Version from 3 to 4 with
                    // nothing else changed adds one detail, with OldValue "3" and NewValue "4".
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        if (_origianlSystemSettingInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = _origianlSystemSettingInfo.Guid.ToString(),
                            });
                        }
                        if (_origianlSystemSettingInfo.Version != this.Version)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Version",
                                ColumnAlias = LanguageHelper.GetValue(Version_DisplayName),
                                ColumnType = Version.GetType().ToString(),
                                NewValue = this.Version.ToString(),
                                OldValue = _origianlSystemSettingInfo.Version.ToString(),
                            });
                        }
                        if (_origianlSystemSettingInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = OrderId.GetType().ToString(),
                                NewValue = this.OrderId.ToString(),
                                OldValue = _origianlSystemSettingInfo.OrderId.ToString(),
                            });
                        }
                    }
                    // When no details were collected, for example after an Edit that changed
                    // nothing, the log is set to null instead of being completed.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        propertyUpdatedLog = null;
                    }
                    else
                    {
                        // A log with details gets a localized business name and the local time as
                        // 24-hour year-month-day text, and its PrimaryKey is reset to the current
                        // Guid in case that changed during the edit.
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        propertyUpdatedLog.PrimaryKey = this.Guid;
                        propertyUpdatedLog.TableName = "tbSystemSetting";
                    }
                }

                // The snapshot is released, and propertyUpdatedLog stays as completed or nulled
                // above.
                _origianlSystemSettingInfo = null;
            }
        }
        #endregion


    }
}
