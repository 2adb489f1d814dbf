/*
 * Holds a set of equipment settings and uses the same BeginEdit, CancelEdit and EndEdit audit flow
 * as EquipmentInfo. Only IsEnable and Version are snapshotted, restored and compared. Changes to
 * IsNoLogin and SavedImageFormat are neither undone by CancelEdit nor recorded by EndEdit. EndEdit
 * leaves propertyUpdatedLog null when no row was produced, and otherwise stamps it for table
 * tbEquipmentSetting.
 */
using JALRERIX.Infrastructure;
using System;

namespace JALRERIX.Entity
{
    public class EquipmentSettingInfo : EntityObjectBase
    {
        private bool m_Editing;
        private EquipmentSettingInfo _origianlEquipmentSettingInfo;

        const string IsEnable_DisplayName = "EquipmentSettingInfo_IsEnable";
        const string BusinessName_DisplayName = "EquipmentSettingInfo_BusinessName";
        const string Version_DisplayName = "EquipmentSettingInfo_Version";

        /// <summary>
        /// Defaults are disabled, version 1, no login required, and JPEG images. Each instance,
        /// including the snapshot built in BeginEdit, also gets a fresh Guid.
        /// </summary>
        public EquipmentSettingInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            IsEnable = false;
            Version = 1;
            IsNoLogin = true;
            SavedImageFormat= SavedImageFormat.Jpeg;
        }
        /// <summary>
        /// 是否开启
        /// </summary>
        [GridDisplay(DisplayName = IsEnable_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.CheckBox)]
        public bool IsEnable { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [GridDisplay(DisplayName = Version_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public int Version { get; set; }
        /// <summary>
        /// 是否无需登录
        /// </summary>
        public bool IsNoLogin { get; set; }
        /// <summary>
        /// 图片保存格式：BMP JPEG
        /// </summary>
        public SavedImageFormat SavedImageFormat { get; set; }

        /// <summary>
        /// Shallow copy with a new Guid. m_Editing and the snapshot reference are copied as they
        /// are.
        /// </summary>
        public override object Clone()
        {
            EquipmentSettingInfo _temp = this.MemberwiseClone() as EquipmentSettingInfo;
            _temp.Guid = System.Guid.NewGuid().ToString();
            return _temp;
        }

        /// <summary>
        /// Unlike EquipmentInfo, this sets the log's PrimaryKey at once. EndEdit sets it again from
        /// Guid if rows exist.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot keeps only IsEnable and Version. Its Guid and other members keep
                // constructor defaults and are never read.
                _origianlEquipmentSettingInfo = new EquipmentSettingInfo
                {
                    IsEnable = IsEnable,
                    Version = Version,
                };
                m_Editing = true;

                propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType,
                    PrimaryKey = Guid
                };
            }
        }
        /// <summary>
        /// Restores the two tracked values and drops the log. A call when no edit is open does
        /// nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.IsEnable = _origianlEquipmentSettingInfo.IsEnable;
                this.Version = _origianlEquipmentSettingInfo.Version;
                m_Editing = false;
                _origianlEquipmentSettingInfo = null;
                propertyUpdatedLog = null;
            }
        }

        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Cleared before the null check, so the edit is closed even on the early return.
                m_Editing = false;
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                //add delete no edit 
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete log both tracked values with an empty OldValue. ColumnType
                    // reads System.Boolean for IsEnable and System.Int32 for Version.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "IsEnable",
                        ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                        ColumnType = this.IsEnable.GetType().ToString(),
                        NewValue = IsEnable.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Version",
                        ColumnAlias = LanguageHelper.GetValue(Version_DisplayName),
                        ColumnType = this.Version.GetType().ToString(),
                        NewValue = Version.ToString(),
                        OldValue = ""
                    });

                }
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // For example, IsEnable going from False to True adds one row with OldValue
                    // "False" and NewValue "True".
                    if (_origianlEquipmentSettingInfo.IsEnable != this.IsEnable)
                    {

                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsEnable",
                            ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = this.IsEnable.GetType().ToString(),
                            NewValue = IsEnable.ToString(),
                            OldValue = _origianlEquipmentSettingInfo.IsEnable.ToString()
                        });

                    }
                    // For example, Version edited from 1 to 2 adds one row with OldValue "1" and
                    // NewValue "2".
                    if (_origianlEquipmentSettingInfo.Version != this.Version)
                    {

                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Version",
                            ColumnAlias = LanguageHelper.GetValue(Version_DisplayName),
                            ColumnType = this.Version.GetType().ToString(),
                            NewValue = Version.ToString(),
                            OldValue = _origianlEquipmentSettingInfo.Version.ToString()
                        });

                    }
                }
                // No rows sets propertyUpdatedLog to null. This covers an Edit that changed
                // neither value, or an operation type other than the three handled.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    // Local time, stored as text in a sortable year-first format.
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    propertyUpdatedLog.PrimaryKey = Guid.ToString();

                    // Table name for these rows. The snapshot is then cleared so the next
                    // BeginEdit starts fresh.
                    propertyUpdatedLog.TableName = "tbEquipmentSetting";
                }
                _origianlEquipmentSettingInfo = null;
            }
        }
    }
   
}
