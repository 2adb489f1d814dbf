/*
 * Defines two editable entities, a user account and a user-to-right link, each of which records
 * its own changes as a log entry. BeginEdit snapshots the current property values and opens a
 * LogSettingInfo tagged with an operation type. CancelEdit copies the snapshot back and drops the
 * log. EndEdit fills the log's DetailList: every column for Add or Delete, only the changed
 * columns for Edit. It then either stamps the log with a business name, time, key and table, or
 * nulls it when nothing was recorded. The flag, the snapshot and the log are per-instance state,
 * so calls must pair BeginEdit with exactly one CancelEdit or EndEdit.
 */
using JALRERIX.Infrastructure;
using System;
using System.Collections.Generic;

namespace JALRERIX.Entity
{
    #region UserInfo
    /// <summary>
    /// User account entity: the six properties shown here plus Guid and OrderId from the base type
    /// are the columns it snapshots, restores and logs. RightList is outside that edit and logging
    /// cycle.
    /// </summary>
    public class UserInfo : EntityObjectBase
    {
        /// <summary>
        /// A new user gets a fresh Guid string, empty text fields, and starts disabled with level
        /// None. RightList is not assigned and stays null until set.
        /// </summary>
        public UserInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            Name = "";
            Password = "";
            IsSystem = false;
            IsEnable = false;
            Level = UserLevel.None;
            Remark = "";
        }

        #region 属性

        /// <summary>
        /// Each GridDisplay attribute pairs a property with its display-name key and an Order from
        /// 1 to 6, which gives Name through Remark their sequence. Booleans and the enum also use
        /// the Text column type.
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string Name { get; set; }
        [GridDisplay(DisplayName = Password_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string Password { get; set; }

        [GridDisplay(DisplayName = IsSystem_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public bool IsSystem { get; set; }

        [GridDisplay(DisplayName = IsEnable_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public bool IsEnable { get; set; }

        [GridDisplay(DisplayName = Level_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public UserLevel Level { get; set; }

        [GridDisplay(DisplayName = Remark_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public string Remark { get; set; }
       
        #endregion

        /// <summary>
        /// True between a BeginEdit and the matching CancelEdit or EndEdit. Both BeginEdit and the
        /// two closing methods check it, so repeated calls are no-ops.
        /// </summary>
        private bool m_Editing = false;
        /// <summary>
        /// Copy of the property values taken at BeginEdit. It is the source for restoring on cancel
        /// and for the old values in Edit logging.
        /// </summary>
        private UserInfo _origianlUserInfo = null;
        /// <summary>
        /// These keys serve as the GridDisplay display names and are passed through
        /// LanguageHelper.GetValue to fill each log detail's ColumnAlias.
        /// </summary>
        private const string Name_DisplayName = "UserInfo_Name";
        private const string Password_DisplayName = "UserInfo_Password";
        private const string IsSystem_DisplayName = "UserInfo_IsSystem";
        private const string IsEnable_DisplayName = "UserInfo_IsEnable";
        private const string Level_DisplayName = "UserInfo_Level";
        private const string Remark_DisplayName = "UserInfo_Remark";
        /// <summary>
        /// Key for the log's BusinessName, resolved only when EndEdit keeps a non-empty log.
        /// </summary>
        private const string BusinessName_DisplayName = "UserInfo_BusinessName";

        /// <summary>
        /// The list of rights is not copied by BeginEdit, restored by CancelEdit or compared by
        /// EndEdit, so changes to it leave no log entry.
        /// </summary>
        public List<UserRightsInfo> RightList { get; set; }

        #region override

        /// <summary>
        /// MemberwiseClone copies every field shallowly. The clone therefore shares the same
        /// RightList instance and also copies the editing flag and snapshot reference. Only Guid is
        /// replaced, so the copy has its own identity.
        /// </summary>
        public override object Clone()
        {
            UserInfo tmp = this.MemberwiseClone() as UserInfo;
            tmp.Guid = System.Guid.NewGuid().ToString();
            return tmp;
        }

        /// <summary>
        /// Starts an edit session only if none is open. A second call before EndEdit or CancelEdit
        /// keeps the first snapshot and the first operation type.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // Values are copied one by one into a separate instance. Later assignments to this
                // object therefore leave the snapshot unchanged.
                _origianlUserInfo = new UserInfo()
                {
                    #region 属性赋值
                    Guid = Guid,
                    Name = Name,
                    Password = Password,
                    IsSystem = IsSystem,
                    IsEnable = IsEnable,
                    Level = Level,
                    Remark = Remark,
                    OrderId = OrderId,
                    #endregion 
                };
                m_Editing = true;
                // The operation type chosen here decides which branch EndEdit takes: full listing
                // for Add and Delete, or diffing for Edit.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }
        /// <summary>
        /// Restores Guid, OrderId and the six user properties from the snapshot and discards the
        /// pending log, so a cancelled edit records nothing. Without an open session it does
        /// nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                #region 属性赋值
                Guid = _origianlUserInfo.Guid;
                Name = _origianlUserInfo.Name;
                Password = _origianlUserInfo.Password;
                IsSystem = _origianlUserInfo.IsSystem;
                IsEnable = _origianlUserInfo.IsEnable;
                Level = _origianlUserInfo.Level;
                Remark = _origianlUserInfo.Remark;
                OrderId = _origianlUserInfo.OrderId;
                #endregion

                m_Editing = false;
                _origianlUserInfo = null;
                // With the log nulled, a later EndEdit without a new BeginEdit returns early,
                // because m_Editing is already false.
                propertyUpdatedLog = null;
            }
        }
        /// <summary>
        /// Closes the session and turns the difference between the snapshot and the current values
        /// into detail rows. The log stays in propertyUpdatedLog for other code to read, or is null
        /// when nothing is worth recording.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before the null check below. The session therefore ends even
                // on the early return, which leaves the snapshot reference in place until the next
                // BeginEdit replaces it.
                m_Editing = false;
                //构造日志对象
                if (propertyUpdatedLog == null) return;
                //添加/删除
                if (propertyUpdatedLog.OperationType == OperationType.Add ||
                    propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    #region 属性赋值
                    // For Add or Delete all eight columns are written with empty old values. The
                    // list then always has eight rows, and the log is always stamped below.
                    // GetType and ToString are called on each value, so the string properties must
                    // be non-null here.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Name",
                        ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                        ColumnType = Name.GetType().ToString(),
                        NewValue = Name.ToString(),
                        OldValue = ""
                    });
                    // The password's real value never enters the log. Only the mask is stored.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Password",
                        ColumnAlias = LanguageHelper.GetValue(Password_DisplayName),
                        ColumnType = Password.GetType().ToString(),
                        NewValue = "******",
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "IsSystem",
                        ColumnAlias = LanguageHelper.GetValue(IsSystem_DisplayName),
                        ColumnType = IsSystem.GetType().ToString(),
                        NewValue = IsSystem.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "IsEnable",
                        ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                        ColumnType = IsEnable.GetType().ToString(),
                        NewValue = IsEnable.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Level",
                        ColumnAlias = LanguageHelper.GetValue(Level_DisplayName),
                        ColumnType = Level.GetType().ToString(),
                        NewValue = Level.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Remark",
                        ColumnAlias = LanguageHelper.GetValue(Remark_DisplayName),
                        ColumnType = Remark.GetType().ToString(),
                        NewValue = Remark.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = OrderId.GetType().ToString(),
                        NewValue = OrderId.ToString(),
                        OldValue = ""
                    });
                    #endregion 
                }
                //编辑
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    #region 属性赋值
                    // Edit records only columns whose value differs from the snapshot. For
                    // example, if Name changed from "a" to "b" and nothing else changed, exactly
                    // one row is added, with OldValue "a" and NewValue "b". Strings compare by
                    // value here.
                    if (_origianlUserInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlUserInfo.Guid.ToString()
                        });
                    }
                    if (_origianlUserInfo.Name != Name)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = Name.GetType().ToString(),
                            NewValue = Name.ToString(),
                            OldValue = _origianlUserInfo.Name.ToString()
                        });
                    }
                    // A changed password is logged with both sides masked, so the log shows only
                    // that it changed.
                    if (_origianlUserInfo.Password != Password)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Password",
                            ColumnAlias = LanguageHelper.GetValue(Password_DisplayName),
                            ColumnType = Password.GetType().ToString(),
                            NewValue = "******",
                            OldValue = "******"
                        });
                    }
                    if (_origianlUserInfo.IsSystem != IsSystem)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "IsSystem",
                            ColumnAlias = LanguageHelper.GetValue(IsSystem_DisplayName),
                            ColumnType = IsSystem.GetType().ToString(),
                            NewValue = IsSystem.ToString(),
                            OldValue = _origianlUserInfo.IsSystem.ToString()
                        });
                    }
                    if (_origianlUserInfo.IsEnable != IsEnable)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "IsEnable",
                            ColumnAlias = LanguageHelper.GetValue(IsEnable_DisplayName),
                            ColumnType = IsEnable.GetType().ToString(),
                            NewValue = IsEnable.ToString(),
                            OldValue = _origianlUserInfo.IsEnable.ToString()
                        });
                    }
                    if (_origianlUserInfo.Level != Level)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Level",
                            ColumnAlias = LanguageHelper.GetValue(Level_DisplayName),
                            ColumnType = Level.GetType().ToString(),
                            NewValue = Level.ToString(),
                            OldValue = _origianlUserInfo.Level.ToString()
                        });
                    }
                    if (_origianlUserInfo.Remark != Remark)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Remark",
                            ColumnAlias = LanguageHelper.GetValue(Remark_DisplayName),
                            ColumnType = Remark.GetType().ToString(),
                            NewValue = Remark.ToString(),
                            OldValue = _origianlUserInfo.Remark.ToString()
                        });
                    }
                    if (_origianlUserInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlUserInfo.OrderId.ToString()
                        });
                    }
                    #endregion 
                }
                // A zero count arises for an Edit where nothing changed, or for an operation type
                // that is neither Add, Delete nor Edit, since neither branch runs. Nulling the log
                // then means no empty record is left.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    #region 属性赋值
                    // The stamp uses local time formatted as year-month-day 24-hour time, and the
                    // Guid value current at EndEdit as the key. The table name ties the log to
                    // tbUser.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbUser";
                    #endregion 
                }
                // Releases the snapshot once it has served as the source of old values.
                _origianlUserInfo = null;
            }
        }

        #endregion
    }
    #endregion

    #region UserRightsInfo
    /// <summary>
    /// Link entity between a user Guid and a right Guid with a RightType. It follows the same
    /// snapshot, restore and log cycle as UserInfo, over five columns and logging to tbUserRights.
    /// </summary>
    public class UserRightsInfo : EntityObjectBase
    {
        /// <summary>
        /// Starts with a fresh Guid, empty user and right keys, and RightType.None.
        /// </summary>
        public UserRightsInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            UserGuid = "";
            RightGuid = "";
            Right = RightType.None;

        }

        #region 属性

        /// <summary>
        /// Order values 1 to 3 set the sequence of UserGuid, RightGuid and Right among these
        /// attributes.
        /// </summary>
        [GridDisplay(DisplayName = UserGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string UserGuid { get; set; }
        [GridDisplay(DisplayName = RightGuid_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string RightGuid { get; set; }

        [GridDisplay(DisplayName = Right_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public RightType Right { get; set; }
       
        #endregion 
        /// <summary>
        /// Same per-session flag and snapshot as in UserInfo, scoped to this type's five logged
        /// columns.
        /// </summary>
        private bool m_Editing = false;
        private UserRightsInfo _origianlUserRightsInfo = null;
        private const string UserGuid_DisplayName = "UserRightsInfo_UserGuid";
        private const string RightGuid_DisplayName = "UserRightsInfo_RightGuid";
        private const string Right_DisplayName = "UserRightsInfo_Right";
        private const string BusinessName_DisplayName = "UserRightsInfo_BusinessName";
        #region override

        /// <summary>
        /// Shallow copy with a new Guid. The user and right keys and the Right value stay equal to
        /// the source.
        /// </summary>
        public override object Clone()
        {
            UserRightsInfo tmp = this.MemberwiseClone() as UserRightsInfo;
            tmp.Guid = System.Guid.NewGuid().ToString();
            return tmp;
        }

        /// <summary>
        /// Opens a session only if none is open, snapshotting Guid, both keys, Right and OrderId
        /// and creating a log for the given operation.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                _origianlUserRightsInfo = new UserRightsInfo()
                {
                    #region 属性赋值
                    Guid = Guid,
                    UserGuid = UserGuid,
                    RightGuid = RightGuid,
                    Right = Right,
                    OrderId = OrderId,
                    #endregion 
                };
                m_Editing = true;
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }
        /// <summary>
        /// Puts back all five snapshotted values and drops the pending log. Without an open session
        /// it does nothing.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                #region 属性赋值
                Guid = _origianlUserRightsInfo.Guid;
                UserGuid = _origianlUserRightsInfo.UserGuid;
                RightGuid = _origianlUserRightsInfo.RightGuid;
                Right = _origianlUserRightsInfo.Right;
                OrderId = _origianlUserRightsInfo.OrderId;
                #endregion

                m_Editing = false;
                _origianlUserRightsInfo = null;
                propertyUpdatedLog = null;
            }
        }
        /// <summary>
        /// Ends the session as in UserInfo.EndEdit: full listing for Add and Delete, diff for Edit,
        /// then either stamp or null the log.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                m_Editing = false;
                //构造日志对象
                if (propertyUpdatedLog == null) return;
                //添加/删除
                if (propertyUpdatedLog.OperationType == OperationType.Add ||
                    propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    #region 属性赋值
                    // Add and Delete always produce five rows with empty old values, so the log is
                    // always kept for them.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "UserGuid",
                        ColumnAlias = LanguageHelper.GetValue(UserGuid_DisplayName),
                        ColumnType = UserGuid.GetType().ToString(),
                        NewValue = UserGuid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "RightGuid",
                        ColumnAlias = LanguageHelper.GetValue(RightGuid_DisplayName),
                        ColumnType = RightGuid.GetType().ToString(),
                        NewValue = RightGuid.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "Right",
                        ColumnAlias = LanguageHelper.GetValue(Right_DisplayName),
                        ColumnType = Right.GetType().ToString(),
                        NewValue = Right.ToString(),
                        OldValue = ""
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                    {
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = OrderId.GetType().ToString(),
                        NewValue = OrderId.ToString(),
                        OldValue = ""
                    });
                    #endregion 
                }
                //编辑
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    #region 属性赋值
                    // For example, if only Right changed from None to another value, one row is
                    // added, showing both enum names.
                    if (_origianlUserRightsInfo.Guid != Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlUserRightsInfo.Guid.ToString()
                        });
                    }
                    if (_origianlUserRightsInfo.UserGuid != UserGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "UserGuid",
                            ColumnAlias = LanguageHelper.GetValue(UserGuid_DisplayName),
                            ColumnType = UserGuid.GetType().ToString(),
                            NewValue = UserGuid.ToString(),
                            OldValue = _origianlUserRightsInfo.UserGuid.ToString()
                        });
                    }
                    if (_origianlUserRightsInfo.RightGuid != RightGuid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "RightGuid",
                            ColumnAlias = LanguageHelper.GetValue(RightGuid_DisplayName),
                            ColumnType = RightGuid.GetType().ToString(),
                            NewValue = RightGuid.ToString(),
                            OldValue = _origianlUserRightsInfo.RightGuid.ToString()
                        });
                    }
                    if (_origianlUserRightsInfo.Right != Right)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "Right",
                            ColumnAlias = LanguageHelper.GetValue(Right_DisplayName),
                            ColumnType = Right.GetType().ToString(),
                            NewValue = Right.ToString(),
                            OldValue = _origianlUserRightsInfo.Right.ToString()
                        });
                    }
                    if (_origianlUserRightsInfo.OrderId != OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlUserRightsInfo.OrderId.ToString()
                        });
                    }
                    #endregion 
                }
                // An Edit with no differences, or any other operation type, leaves the list empty
                // and the log is discarded.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    #region 属性赋值
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = Guid;
                    // Log rows for this entity are tied to tbUserRights, keyed by the Guid at
                    // EndEdit.
                    propertyUpdatedLog.TableName = "tbUserRights";
                    #endregion 
                }
                _origianlUserRightsInfo = null;
            }
        }

        #endregion
    }
    #endregion
}
