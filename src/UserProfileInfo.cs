/*
 * Holds one user's grid-column layout as three strings (widths, visibility and display order) and
 * logs changes to them. BeginEdit snapshots Guid and the three strings. CancelEdit restores them.
 * EndEdit writes detail rows: all four columns for Add or Delete, and only the changed ones for
 * Edit. The log is then either nulled or stamped with table tbUserProfile. OrderId takes no part
 * in the snapshot, the restore or the log.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 用户列表配置
    /// </summary>
    public class UserProfileInfo : EntityObjectBase
    {
        /// <summary>
        /// Open-edit flag checked by all three edit methods; nested BeginEdit calls are ignored.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Values at BeginEdit, used to restore on CancelEdit and to detect changes on Edit; null
        /// outside an edit.
        /// </summary>
        private UserProfileInfo _origianlUserProfileInfo;

        private const string ColWidth_DisplayName = "UserProfileInfo_ColWidth";
        private const string ColVisible_DisplayName = "UserProfileInfo_ColVisible";
        private const string ColDisplayIndex_DisplayName = "UserProfileInfo_ColDisplayIndex";
        private const string BusinessName_DisplayName = "UserProfileInfo_BusinessName";
        /// <summary>
        /// All three strings start as "", which keeps the GetType() and ToString() calls in EndEdit
        /// from throwing on a new object.
        /// </summary>
        public UserProfileInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            this.ColWidth = "";
            this.ColVisible = "";
            this.ColDisplayIndex = "";
        }

        /// <summary>
        /// 列宽度
        /// </summary>
        [GridDisplay(DisplayName = ColWidth_DisplayName, Order = 2, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string ColWidth { get; set; }




        /// <summary>
        /// 列是否可见
        /// </summary>
        [GridDisplay(DisplayName = ColVisible_DisplayName, Order = 3, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string ColVisible { get; set; }




        /// <summary>
        /// 列索引
        /// </summary>
        [GridDisplay(DisplayName = ColDisplayIndex_DisplayName, Order = 4, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string ColDisplayIndex { get; set; }



        /// <summary>
        /// Copies every field and then assigns a new Guid. All other properties are strings, so
        /// sharing their references between clone and original has no visible effect.
        /// </summary>
        public override object Clone()
        {
            UserProfileInfo detail = this.MemberwiseClone() as UserProfileInfo;

            detail.Guid = System.Guid.NewGuid().ToString();



            return detail;
        }

        /// <summary>
        /// Stores the operation type and PrimaryKey on a fresh log and snapshots the four values,
        /// but not OrderId. If an edit is already open, nothing changes.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The constructor's generated Guid is overwritten by the initializer. This makes
                // the snapshot's Guid match the object's own, so an unchanged Guid is not logged.
                _origianlUserProfileInfo = new UserProfileInfo()
                {
                    Guid = this.Guid,
                    ColWidth = this.ColWidth,
                    ColVisible = this.ColVisible,
                    ColDisplayIndex = this.ColDisplayIndex,
                };

                m_Editing = true;
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,PrimaryKey=this.Guid
                };
            }
        }

        /// <summary>
        /// Restores Guid and the three layout strings, closes the edit, and throws away the log.
        /// OrderId keeps whatever value it was given during the edit.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = _origianlUserProfileInfo.Guid;
                this.ColWidth = _origianlUserProfileInfo.ColWidth;
                this.ColVisible = _origianlUserProfileInfo.ColVisible;
                this.ColDisplayIndex = _origianlUserProfileInfo.ColDisplayIndex;
                m_Editing = false;
                _origianlUserProfileInfo = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Converts the open edit into log detail rows. The flag is reset first, so a failure while
        /// building rows cannot leave the edit marked open.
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
                    // Add and Delete always produce four rows (Guid, ColWidth, ColVisible,
                    // ColDisplayIndex) with empty OldValue.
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
                            ColumnName = "ColWidth",
                            ColumnAlias = LanguageHelper.GetValue(ColWidth_DisplayName),
                            ColumnType = this.ColWidth.GetType().ToString(),
                            NewValue = this.ColWidth.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ColVisible",
                            ColumnAlias = LanguageHelper.GetValue(ColVisible_DisplayName),
                            ColumnType = this.ColVisible.GetType().ToString(),
                            NewValue = this.ColVisible.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ColDisplayIndex",
                            ColumnAlias = LanguageHelper.GetValue(ColDisplayIndex_DisplayName),
                            ColumnType = this.ColDisplayIndex.GetType().ToString(),
                            NewValue = this.ColDisplayIndex.ToString(),
                            OldValue = ""
                        });
                        
                    }
                    #endregion
                    #region Update Log

                    // Edit adds a row only for a string whose text differs from the snapshot.
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        if (this._origianlUserProfileInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = this.Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = this._origianlUserProfileInfo.Guid.ToString()
                            });
                        }
                        // Example: ColWidth changed from "80" to "120". This produces one row with
                        // ColumnType "System.String", NewValue "120" and OldValue "80".
                        if (this._origianlUserProfileInfo.ColWidth != this.ColWidth)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "ColWidth",
                                ColumnAlias = LanguageHelper.GetValue(ColWidth_DisplayName),
                                ColumnType = this.ColWidth.GetType().ToString(),
                                NewValue = this.ColWidth.ToString(),
                                OldValue = this._origianlUserProfileInfo.ColWidth.ToString()
                            });
                        }
                        if (this._origianlUserProfileInfo.ColVisible != this.ColVisible)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "ColVisible",
                                ColumnAlias = LanguageHelper.GetValue(ColVisible_DisplayName),
                                ColumnType = this.ColVisible.GetType().ToString(),
                                NewValue = this.ColVisible.ToString(),
                                OldValue = this._origianlUserProfileInfo.ColVisible.ToString()
                            });
                        }
                        if (this._origianlUserProfileInfo.ColDisplayIndex != this.ColDisplayIndex)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "ColDisplayIndex",
                                ColumnAlias = LanguageHelper.GetValue(ColDisplayIndex_DisplayName),
                                ColumnType = this.ColDisplayIndex.GetType().ToString(),
                                NewValue = this.ColDisplayIndex.ToString(),
                                OldValue = this._origianlUserProfileInfo.ColDisplayIndex.ToString()
                            });
                        }
                       
                       
                       

                    }
                    #endregion
                    // When no row was produced, the log becomes null. Otherwise it is stamped with
                    // business name, local timestamp, current Guid and table tbUserProfile.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        this.propertyUpdatedLog = null;
                    }
                    else
                    {
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        propertyUpdatedLog.PrimaryKey = this.Guid;
                        propertyUpdatedLog.TableName = "tbUserProfile";
                    }

                    #endregion

                    // Cleared only inside the branch where a log existed.
                    _origianlUserProfileInfo = null;
                }


            }
        }
    }
}
