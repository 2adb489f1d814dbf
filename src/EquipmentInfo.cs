/*
 * Models one equipment record and records its edits for an audit log. Five text fields
 * (ProjectName, EquipmentName, EquipmentAddress, ClientName, Remarks) hold the Guid key of a
 * LanguageInfo, and a matching *_Language property reads that info's display text through GetName.
 * BeginEdit copies the current values into a second EquipmentInfo and starts a LogSettingInfo in
 * the inherited propertyUpdatedLog. CancelEdit copies that snapshot back, while EndEdit turns the
 * differences into LogSettingDetailInfo rows. After EndEdit, propertyUpdatedLog is null if no row
 * was produced, and otherwise it is stamped for table tbEquipment.
 */
using JALRERIX.Infrastructure;
using System;
using System.Collections.Generic;

namespace JALRERIX.Entity
{
    /// <summary>
    /// Grid columns come from the GridDisplay attributes. Their DisplayName constants are also the
    /// keys that EndEdit passes to LanguageHelper.GetValue to get each column alias.
    /// </summary>
    public class EquipmentInfo : EntityObjectBase
    {
        /// <summary>
        /// True from a BeginEdit until the next CancelEdit or EndEdit, and all three methods check
        /// it first. A repeated BeginEdit therefore keeps the first snapshot and log. A CancelEdit
        /// or EndEdit with no edit open changes nothing.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Snapshot of the fields taken by BeginEdit; it is null outside an edit, and EndEdit
        /// compares against it for Edit operations.
        /// </summary>
        private EquipmentInfo _origianlEquipmentInfo;

        /// <summary>
        /// Keys passed to LanguageHelper.GetValue for localized column aliases in log details.
        /// BusinessName_DisplayName is the key for the whole log entry's BusinessName.
        /// </summary>
        const string ProjectNo_DisplayName = "EquipmentInfo_ProjectNo";
        const string ProjectName_DisplayName = "EquipmentInfo_ProjectName";
        const string EquipmentNo_DisplayName = "EquipmentInfo_EquipmentNo";
        const string EquipmentCode_DisplayName = "EquipmentInfo_EquipmentCode";
        const string EquipmentName_DisplayName = "EquipmentInfo_EquipmentName";
        const string EquipmentAddress_DisplayName = "EquipmentInfo_EquipmentAddress";
        const string ClientName_DisplayName = "EquipmentInfo_ClientName";
        const string Remarks_DisplayName = "EquipmentInfo_Remarks";
        const string BusinessName_DisplayName = "EquipmentInfo_BusinessName";

        /// <summary>
        /// Backing fields for the LanguageInfo properties. BeginEdit and CancelEdit assign these
        /// directly, so no setter runs and the plain key strings copied alongside them stay as
        /// copied.
        /// </summary>
        LanguageInfo _projectName_LanguageInfo;
        LanguageInfo _equipmentName_LanguageInfo;
        LanguageInfo _equipmentAddress_LanguageInfo;
        LanguageInfo _clientName_LanguageInfo;
        LanguageInfo _remarks_LanguageInfo;

        /// <summary>
        /// Every instance gets a fresh Guid and empty strings, so its text fields start non-null.
        /// This includes the snapshot built in BeginEdit, whose initializer then overwrites these
        /// values.
        /// </summary>
        public EquipmentInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            ProjectNo = "";
            ProjectName = "";
            EquipmentNo = "";
            EquipmentCode = "";
            EquipmentName = "";
            EquipmentAddress = "";
            ClientName = "";
            Remarks = "";
        }
        /// <summary>   
        ///  项目编号   
        /// </summary>
        [GridDisplay(DisplayName = ProjectNo_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string ProjectNo { get; set; }
        /// <summary>   
        ///  项目   
        /// </summary>
        [GridDisplay(DisplayName = ProjectName_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string ProjectName { get; set; }
        /// <summary>   
        ///  设备编号   
        /// </summary>
        [GridDisplay(DisplayName = EquipmentNo_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentNo { get; set; }
        /// <summary>   
        ///  设备编码   
        /// </summary>
        [GridDisplay(DisplayName = EquipmentCode_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentCode { get; set; }
        /// <summary>   
        ///  设备名称   
        /// </summary>
        [GridDisplay(DisplayName = EquipmentName_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentName { get; set; }
        /// <summary>   
        ///  设备地址
        /// </summary>
        [GridDisplay(DisplayName = EquipmentAddress_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentAddress { get; set; }
        /// <summary>   
        ///  客户名称   
        /// </summary>
        [GridDisplay(DisplayName = ClientName_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string ClientName { get; set; }
        /// <summary>   
        ///  备注   
        /// </summary>
        [GridDisplay(DisplayName = Remarks_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.Text)]
        public string Remarks { get; set; }
        /// <summary>
        /// 设备绑定的工单集合
        /// </summary>
        public List<EquipmentWorksInfo> EquipmentWorkList { get; set; }
        #region 
        /// <summary>
        /// A non-null value also writes its Guid into ProjectName, so the stored column holds the
        /// key. For example, assigning an info whose Guid is g makes ProjectName equal g. Assigning
        /// null clears only the object and leaves ProjectName unchanged.
        /// </summary>
        public LanguageInfo ProjectName_LanguageInfo
        {
            get { return _projectName_LanguageInfo; }
            set
            {
                _projectName_LanguageInfo = value;
                if (value != null)
                {
                    ProjectName = value.Guid;
                }
            }
        }
        /// <summary>   
        ///  项目   
        /// </summary>
        [GridDisplay(DisplayName = ProjectName_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public string ProjectName_Language
        {
            // Returns an empty string when no LanguageInfo is attached, so EndEdit can compare
            // this value and call ToString on it without checking the info for null. Otherwise the
            // text comes from GetName.
            get
            {
                if (ProjectName_LanguageInfo == null)
                {
                    return "";
                }
                return ProjectName_LanguageInfo.GetName();
            }
        }
        #endregion
        #region 
        /// <summary>
        /// Same rule as ProjectName_LanguageInfo: a non-null value copies its Guid into
        /// EquipmentName, and null leaves EquipmentName as it was.
        /// </summary>
        public LanguageInfo EquipmentName_LanguageInfo
        {
            get { return _equipmentName_LanguageInfo; }
            set
            {
                _equipmentName_LanguageInfo = value;
                if (value != null)
                {
                    EquipmentName = value.Guid;
                }
            }
        }
        /// <summary>   
        ///  设备名称   
        /// </summary>
        [GridDisplay(DisplayName = EquipmentName_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentName_Language
        {
            // Empty when EquipmentName_LanguageInfo is null, otherwise its GetName text. EndEdit
            // compares this text, not the EquipmentName key.
            get
            {
                if (EquipmentName_LanguageInfo == null )
                {
                    return "";
                }
                return EquipmentName_LanguageInfo.GetName();
            }
        }
        #endregion
        #region 
        /// <summary>
        /// A non-null value copies its Guid into EquipmentAddress, and null leaves the stored key
        /// unchanged.
        /// </summary>
        public LanguageInfo EquipmentAddress_LanguageInfo
        {
            get { return _equipmentAddress_LanguageInfo; }
            set
            {
                _equipmentAddress_LanguageInfo = value;
                if (value != null)
                {
                    EquipmentAddress = value.Guid;
                }
            }
        }
        /// <summary>   
        ///  设备地址   
        /// </summary>
        [GridDisplay(DisplayName = EquipmentAddress_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.Text)]
        public string EquipmentAddress_Language
        {
            // Empty without an attached info, otherwise GetName. This display text, not the key,
            // is what an Edit log compares and records.
            get
            {
                if (EquipmentAddress_LanguageInfo == null)
                {
                    return "";
                }
                return EquipmentAddress_LanguageInfo.GetName();
            }
        }
        #endregion
        #region 客户名称
        /// <summary>   
        ///  客户名称   
        /// </summary>
        [GridDisplay(DisplayName = ClientName_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.Text)]
        public string ClientName_Language
        {
            // Empty when ClientName_LanguageInfo is null. Otherwise it is the GetName text that
            // EndEdit uses for ClientName in Edit rows.
            get
            {
                if (ClientName_LanguageInfo == null)
                {
                    return "";
                }
                return ClientName_LanguageInfo.GetName();
            }
        }
        /// <summary>
        /// A non-null value copies its Guid into ClientName, and null leaves ClientName unchanged.
        /// </summary>
        public LanguageInfo ClientName_LanguageInfo
        {
            get { return _clientName_LanguageInfo; }
            set
            {
                _clientName_LanguageInfo = value;
                if (value != null)
                {
                    ClientName = value.Guid;
                }
            }
        }
        #endregion
        #region 备注
        /// <summary>   
        ///  备注   
        /// </summary>
        [GridDisplay(DisplayName = Remarks_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.Text)]
        public string Remarks_Language
        {
            // Empty without an attached info, otherwise GetName. EndEdit compares and logs this
            // text for Remarks during an Edit.
            get
            {
                if (Remarks_LanguageInfo == null)
                {
                    return "";
                }
                return Remarks_LanguageInfo.GetName();
            }
        }
        /// <summary>   
        ///  备注   
        /// </summary>
        public LanguageInfo Remarks_LanguageInfo
        {
            // A non-null value copies its Guid into Remarks, and null leaves Remarks unchanged.
            get { return _remarks_LanguageInfo; }
            set
            {
                _remarks_LanguageInfo = value;
                if (value != null)
                {
                    Remarks = value.Guid;
                }
            }
        }
        #endregion
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy shares the LanguageInfo objects and
        /// the EquipmentWorkList list with this instance. It also copies m_Editing and the snapshot
        /// reference as they are. Only Guid is replaced, so the copy has its own key.
        /// </summary>
        public override object Clone()
        {
            EquipmentInfo _temp = this.MemberwiseClone() as EquipmentInfo;
            _temp.Guid = System.Guid.NewGuid().ToString();

            return _temp;
        }

        /// <summary>
        /// Opens an edit only when none is open. A second call before CancelEdit or EndEdit keeps
        /// the first snapshot and log, so changes made in between are still measured from the first
        /// state.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The snapshot copies the plain string fields and the LanguageInfo objects, the
                // latter into their fields so their setters do not overwrite the plain keys.
                _origianlEquipmentInfo = new EquipmentInfo
                {
                    _projectName_LanguageInfo=_projectName_LanguageInfo,
                    _equipmentName_LanguageInfo=_equipmentName_LanguageInfo,
                    _equipmentAddress_LanguageInfo=_equipmentAddress_LanguageInfo,
                    _clientName_LanguageInfo=_clientName_LanguageInfo,
                    _remarks_LanguageInfo=_remarks_LanguageInfo,
                    Guid=this.Guid,
                    ProjectNo=ProjectNo,
                    ProjectName=ProjectName,
                    EquipmentNo=EquipmentNo,
                    EquipmentCode=EquipmentCode,
                    EquipmentName=EquipmentName,
                    EquipmentAddress=EquipmentAddress,
                    ClientName=ClientName,
                    Remarks=Remarks,
                    OrderId=OrderId
                  
                };
                // Set after the snapshot is complete, so the guards in CancelEdit and EndEdit only
                // pass once there is a snapshot to read.
                m_Editing = true;

                // The log gets only its operation type here. EndEdit fills BusinessName,
                // CreateDate, PrimaryKey and TableName, and only once at least one detail row
                // exists.
                propertyUpdatedLog = new LogSettingInfo()
                {
                    OperationType = opertationType
                };
            }
        }
        /// <summary>
        /// Puts the snapshot values back, including the Guid keys of the multilingual fields and
        /// their LanguageInfo objects.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Guid is restored as well, so a Guid changed during the edit goes back to its
                // value at BeginEdit.
                this.Guid =_origianlEquipmentInfo.Guid;
                this.ProjectNo=_origianlEquipmentInfo.ProjectNo;
                this.ProjectName=_origianlEquipmentInfo.ProjectName;
                this.EquipmentNo=_origianlEquipmentInfo.EquipmentNo;
                this.EquipmentCode=_origianlEquipmentInfo.EquipmentCode;
                this.EquipmentName=_origianlEquipmentInfo.EquipmentName;
                this.EquipmentAddress=_origianlEquipmentInfo.EquipmentAddress;
                this.ClientName=_origianlEquipmentInfo.ClientName;
                this.Remarks=_origianlEquipmentInfo.Remarks;
                this.OrderId=_origianlEquipmentInfo.OrderId;
                // These are assigned through the fields, not the properties. The property setters
                // would overwrite the key strings just restored above with the Guid of each
                // restored LanguageInfo.
                this._projectName_LanguageInfo=_origianlEquipmentInfo._projectName_LanguageInfo;
                this._equipmentName_LanguageInfo=_origianlEquipmentInfo._equipmentName_LanguageInfo;
                this._equipmentAddress_LanguageInfo=_origianlEquipmentInfo._equipmentAddress_LanguageInfo;
                this._clientName_LanguageInfo=_origianlEquipmentInfo._clientName_LanguageInfo;
                this._remarks_LanguageInfo=_origianlEquipmentInfo._remarks_LanguageInfo;
                // Clearing the snapshot and the log closes the edit with nothing to record. A
                // later EndEdit then finds m_Editing false and returns at once.
                m_Editing = false;
                _origianlEquipmentInfo = null;
                propertyUpdatedLog = null;
            }
        }
        /// <summary>
        /// Builds detail rows from the snapshot and the current values, then either discards the
        /// log or stamps its header fields.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared first, so the edit is closed even if the method returns
                // early below.
                m_Editing = false;

                // With no log there is nothing to fill. This exit leaves _origianlEquipmentInfo
                // set, and the next BeginEdit replaces it.
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                //add delete no edit 

                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete record all ten columns, Guid through OrderId, with their
                    // current values and an empty OldValue. Here the multilingual columns store
                    // the raw Guid keys, not display names. ColumnType is the runtime type name of
                    // the current value, for example System.String for the text fields.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = Guid.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ProjectNo",
                        ColumnAlias = LanguageHelper.GetValue(ProjectNo_DisplayName),
                        ColumnType = this.ProjectNo.GetType().ToString(),
                        NewValue = ProjectNo.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ProjectName",
                        ColumnAlias = LanguageHelper.GetValue(ProjectName_DisplayName),
                        ColumnType = this.ProjectName.GetType().ToString(),
                        NewValue = ProjectName.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "EquipmentNo",
                        ColumnAlias = LanguageHelper.GetValue(EquipmentNo_DisplayName),
                        ColumnType = this.EquipmentNo.GetType().ToString(),
                        NewValue = EquipmentNo.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "EquipmentCode",
                        ColumnAlias = LanguageHelper.GetValue(EquipmentCode_DisplayName),
                        ColumnType = this.EquipmentCode.GetType().ToString(),
                        NewValue = EquipmentCode.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "EquipmentName",
                        ColumnAlias = LanguageHelper.GetValue(EquipmentName_DisplayName),
                        ColumnType = this.EquipmentName.GetType().ToString(),
                        NewValue = EquipmentName.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "EquipmentAddress",
                        ColumnAlias = LanguageHelper.GetValue(EquipmentAddress_DisplayName),
                        ColumnType = this.EquipmentAddress.GetType().ToString(),
                        NewValue = EquipmentAddress.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ClientName",
                        ColumnAlias = LanguageHelper.GetValue(ClientName_DisplayName),
                        ColumnType = this.ClientName.GetType().ToString(),
                        NewValue = ClientName.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Remarks",
                        ColumnAlias = LanguageHelper.GetValue(Remarks_DisplayName),
                        ColumnType = this.Remarks.GetType().ToString(),
                        NewValue = Remarks.ToString(),
                        OldValue = ""
                    }); propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = OrderId.ToString(),
                        OldValue = ""
                    });
                }
                // Edit adds a row only for a column whose current value differs from the snapshot,
                // and each row carries both the old and the new value.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    // String != compares content, so the same text in a different string instance
                    // adds no row.
                    if (_origianlEquipmentInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlEquipmentInfo.Guid.ToString()
                        });
                    } if (_origianlEquipmentInfo.ProjectNo != this.ProjectNo)
                    {
                        // For example, changing ProjectNo from "P1" to "P2" adds one row with
                        // OldValue "P1" and NewValue "P2".
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ProjectNo",
                            ColumnAlias = LanguageHelper.GetValue(ProjectNo_DisplayName),
                            ColumnType = this.ProjectNo.GetType().ToString(),
                            NewValue = ProjectNo.ToString(),
                            OldValue = _origianlEquipmentInfo.ProjectNo.ToString()
                        });
                    } if (_origianlEquipmentInfo.ProjectName_Language != this.ProjectName_Language)
                    {
                        // Multilingual columns are compared and logged by display text from
                        // ProjectName_Language, not by the ProjectName key. Switching to another
                        // LanguageInfo with the same GetName text adds no row. Two null infos both
                        // give an empty string and count as equal. ColumnType is still taken from
                        // the key string.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ProjectName",
                            ColumnAlias = LanguageHelper.GetValue(ProjectName_DisplayName),
                            ColumnType = this.ProjectName.GetType().ToString(),
                            NewValue = ProjectName_Language.ToString(),
                            OldValue = _origianlEquipmentInfo.ProjectName_Language.ToString()
                        });
                    } if (_origianlEquipmentInfo.EquipmentNo != this.EquipmentNo)
                    {
                        // Plain column compared by its stored string, like ProjectNo.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "EquipmentNo",
                            ColumnAlias = LanguageHelper.GetValue(EquipmentNo_DisplayName),
                            ColumnType = this.EquipmentNo.GetType().ToString(),
                            NewValue = EquipmentNo.ToString(),
                            OldValue = _origianlEquipmentInfo.EquipmentNo.ToString()
                        });
                    } if (_origianlEquipmentInfo.EquipmentCode != this.EquipmentCode)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "EquipmentCode",
                            ColumnAlias = LanguageHelper.GetValue(EquipmentCode_DisplayName),
                            ColumnType = this.EquipmentCode.GetType().ToString(),
                            NewValue = EquipmentCode.ToString(),
                            OldValue = _origianlEquipmentInfo.EquipmentCode.ToString()
                        });
                    } if (_origianlEquipmentInfo.EquipmentName_Language != this.EquipmentName_Language)
                    {
                        // Compared by display text like ProjectName, so a key change that keeps
                        // the same GetName text adds no row.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "EquipmentName",
                            ColumnAlias = LanguageHelper.GetValue(EquipmentName_DisplayName),
                            ColumnType = this.EquipmentName.GetType().ToString(),
                            NewValue = EquipmentName_Language.ToString(),
                            OldValue = _origianlEquipmentInfo.EquipmentName_Language.ToString()
                        });
                    } if (_origianlEquipmentInfo.EquipmentAddress_Language != this.EquipmentAddress_Language)
                    {
                        // Display-text comparison, so NewValue and OldValue hold GetName results
                        // rather than Guid keys.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "EquipmentAddress",
                            ColumnAlias = LanguageHelper.GetValue(EquipmentAddress_DisplayName),
                            ColumnType = this.EquipmentAddress.GetType().ToString(),
                            NewValue = EquipmentAddress_Language.ToString(),
                            OldValue = _origianlEquipmentInfo.EquipmentAddress_Language.ToString()
                        });
                    } if (_origianlEquipmentInfo.ClientName_Language != this.ClientName_Language)
                    {
                        // Same display-text comparison as the other multilingual columns.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ClientName",
                            ColumnAlias = LanguageHelper.GetValue(ClientName_DisplayName),
                            ColumnType = this.ClientName.GetType().ToString(),
                            NewValue = ClientName_Language.ToString(),
                            OldValue = _origianlEquipmentInfo.ClientName_Language.ToString()
                        });
                    } if (_origianlEquipmentInfo.Remarks_Language != this.Remarks_Language)
                    {
                        // Same display-text comparison. Remarks with no attached info on both
                        // sides adds no row.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Remarks",
                            ColumnAlias = LanguageHelper.GetValue(Remarks_DisplayName),
                            ColumnType = this.Remarks.GetType().ToString(),
                            NewValue = Remarks_Language.ToString(),
                            OldValue = _origianlEquipmentInfo.Remarks_Language.ToString()
                        });
                    } if (_origianlEquipmentInfo.OrderId != this.OrderId)
                    {
                        // OrderId is compared with != and written to the row through ToString.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlEquipmentInfo.OrderId.ToString()
                        });
                    }
                    
                }



                // An empty list sets propertyUpdatedLog to null. This happens for an Edit where
                // nothing changed, or for an operation type other than Add, Delete or Edit, since
                // neither branch above runs for those.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                }
                else
                {
                    // Header fields are filled only when rows exist. BusinessName is localized
                    // through the class's own resource key.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);

                    // Local time as text with a four-digit year and a 24-hour clock, so values
                    // sort in time order as strings.
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // Set from Guid as it stands after the edit, so an Edit that changed Guid keys
                    // the log by the new value.
                    propertyUpdatedLog.PrimaryKey = Guid;

                    // Names the table the log rows refer to.
                    propertyUpdatedLog.TableName = "tbEquipment";
                }
                // Cleared on both paths, so the snapshot's LanguageInfo references are dropped and
                // a new BeginEdit starts from the current state.
                _origianlEquipmentInfo = null;
            }

        }
    }
}
