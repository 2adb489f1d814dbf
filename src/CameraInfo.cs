/*
 * Holds one camera's settings and logs changes made to them. Property values can be edited inside
 * a BeginEdit/EndEdit/CancelEdit cycle. BeginEdit stores a snapshot copy and starts an empty log.
 * CancelEdit restores the properties from that snapshot. EndEdit fills the log with one detail row
 * per column: every column for Add or Delete, and only the columns that changed for Edit. It then
 * either drops the log or stamps it with table, key and time. Name can also be driven by an
 * attached LanguageInfo, whose Guid is written into Name.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    public class CameraInfo : EntityObjectBase
    {
        /// <summary>
        /// True between BeginEdit and EndEdit or CancelEdit. BeginEdit checks it so that a second
        /// call cannot replace the snapshot or the log. CancelEdit and EndEdit check it so that
        /// they do nothing when no edit is open.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Snapshot of the property values taken by BeginEdit. CancelEdit restores from it, and the
        /// Edit branch of EndEdit compares against it. It is null outside an edit.
        /// </summary>
        private CameraInfo _origianlCameraInfo;
        /// <summary>
        /// These keys serve two purposes. The GridDisplay attributes use them as column captions,
        /// and EndEdit passes them to LanguageHelper.GetValue to fill ColumnAlias in each log
        /// detail.
        /// </summary>
        private const string Code_DisplayName = "CameraInfo_Code";
        private const string Name_DisplayName = "CameraInfo_Name";
        private const string Brand_DisplayName = "CameraInfo_Brand";
        private const string ItemID_DisplayName = "CameraInfo_ItemID";
        private const string IsEnabled_DisplayName = "CameraInfo_IsEnabled";
        private const string IsMain_DisplayName = "CameraInfo_IsMain";
        private const string PixelEquivalent_DisplayName = "CameraInfo_PixelEquivalent";
        private const string CalibrationParam_DisplayName = "CameraInfo_CalibrationParam";
        private const string InterfaceType_DisplayName = "CameraInfo_InterfaceType";
        /// <summary>
        /// Read only when EndEdit has produced at least one detail row; it then becomes the log's
        /// BusinessName.
        /// </summary>
        private const string BusinessName_DisplayName = "CameraInfo_BusinessName";
        //语言
        private LanguageInfo _name_LanguageInfo;

        /// <summary>
        /// Every string property starts as "" rather than null. EndEdit calls GetType() and
        /// ToString() on each one, which would throw on null. Each new instance also gets a fresh
        /// Guid string.
        /// </summary>
        public CameraInfo()
        {
            Guid = System.Guid.NewGuid().ToString();
            this.Code = "";
            this.Name = "";
            this.Brand = "";
            this.ItemID = "";
            this.IsEnabled = false;
            this.IsMain = false;
            // PixelEquivalent defaults to 1, not 0.
            this.PixelEquivalent = 1;
            this.CalibrationParam = "";
            this.InterfaceType = "";
        }

        /// <summary>
        /// 相机编号
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 2, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string Code { get; set; }




        /// <summary>
        /// 相机名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string Name { get; set; }




        /// <summary>
        /// 品牌
        /// </summary>
        [GridDisplay(DisplayName = Brand_DisplayName, Order = 4, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string Brand { get; set; }




        /// <summary>
        /// 物品ID
        /// </summary>
        [GridDisplay(DisplayName = ItemID_DisplayName, Order = 5, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string ItemID { get; set; }




        /// <summary>
        /// 是否启用
        /// </summary>
        [GridDisplay(DisplayName = IsEnabled_DisplayName, Order = 6, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public bool IsEnabled { get; set; }




        /// <summary>
        /// 是否主相机
        /// </summary>
        [GridDisplay(DisplayName = IsMain_DisplayName, Order = 7, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public bool IsMain { get; set; }




        /// <summary>
        /// 像素当量
        /// </summary>
        [GridDisplay(DisplayName = PixelEquivalent_DisplayName, Order = 8, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public double PixelEquivalent { get; set; }




        /// <summary>
        /// 标定参数,变换参数
        /// </summary>
        [GridDisplay(DisplayName = CalibrationParam_DisplayName, Order = 9, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string CalibrationParam { get; set; }




        /// <summary>
        /// 相机通讯接口类型
        /// </summary>
        [GridDisplay(DisplayName = InterfaceType_DisplayName, Order = 10, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string InterfaceType { get; set; }





        /// <summary>
        /// 相机名称语言
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, ColumnType = GridColumnType.VarcharColumn,Visible=true)]
        public string Name_Language
        {
            // Returns "" when no LanguageInfo is attached; otherwise returns its GetName() text.
            // The GridDisplay attribute gives this column the same caption key and Order 3 as
            // Name, and the property has no setter.
            get
            {
                if (Name_LanguageInfo == null)
                    return "";

                return Name_LanguageInfo.GetName();
            }

        }

        /// <summary>
        /// Assigning a non-null LanguageInfo also overwrites Name with that object's Guid. After
        /// that, Name holds a key rather than display text, and an Edit log records that Guid as
        /// Name's new value.
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get { return _name_LanguageInfo; }
            set
            {
                _name_LanguageInfo = value;
                // Assigning null clears the link but leaves Name as it was.
                if (value != null)
                {
                    this.Name = value.Guid;
                }
            }
        }


        /// <summary>
        /// MemberwiseClone copies every field. That includes m_Editing, the snapshot reference and
        /// the log reference, so a clone taken mid-edit shares them. The clone then gets its own
        /// Guid and its own copy of the LanguageInfo.
        /// </summary>
        public override object Clone()
        {
            CameraInfo detail = this.MemberwiseClone() as CameraInfo;

            detail.Guid = System.Guid.NewGuid().ToString();
            // Assigning through the property setter, not the backing field, means the clone's Name
            // is set to the copied LanguageInfo's Guid.
            detail.Name_LanguageInfo = this.Name_LanguageInfo == null ? null : this.Name_LanguageInfo.Clone() as LanguageInfo;
            return detail;
        }

        /// <summary>
        /// Records the operation type to be logged later. The snapshot covers the ten value
        /// properties plus OrderId, but not Name_LanguageInfo. While an edit is already open, a
        /// repeated call changes nothing.
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // The constructor gives the snapshot a new Guid, but the initializer then
                // overwrites it with this object's Guid. This is required so that Guid comparisons
                // in EndEdit see no change unless Guid was really reassigned.
                _origianlCameraInfo = new CameraInfo()
                {
                    Guid = this.Guid,
                    Code = this.Code,
                    Name = this.Name,
                    Brand = this.Brand,
                    ItemID = this.ItemID,
                    IsEnabled = this.IsEnabled,
                    IsMain = this.IsMain,
                    PixelEquivalent = this.PixelEquivalent,
                    CalibrationParam = this.CalibrationParam,
                    InterfaceType = this.InterfaceType,
                    OrderId = this.OrderId,
                };

                m_Editing = true;
                // PrimaryKey is not set on the log here. EndEdit fills it in only when the log
                // ends up with at least one detail.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType
                };
            }
        }

        /// <summary>
        /// Copies every snapshot value back, including Guid and OrderId. It then closes the edit
        /// and discards both the snapshot and the pending log, so nothing is recorded.
        /// _name_LanguageInfo is not touched.
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                this.Guid = _origianlCameraInfo.Guid;
                this.Code = _origianlCameraInfo.Code;
                this.Name = _origianlCameraInfo.Name;
                this.Brand = _origianlCameraInfo.Brand;
                this.ItemID = _origianlCameraInfo.ItemID;
                this.IsEnabled = _origianlCameraInfo.IsEnabled;
                this.IsMain = _origianlCameraInfo.IsMain;
                this.PixelEquivalent = _origianlCameraInfo.PixelEquivalent;
                this.CalibrationParam = _origianlCameraInfo.CalibrationParam;
                this.InterfaceType = _origianlCameraInfo.InterfaceType;
                this.OrderId = _origianlCameraInfo.OrderId;

                // After this reset, a later EndEdit does nothing until BeginEdit opens a new edit.
                m_Editing = false;
                _origianlCameraInfo = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// Closes the edit and turns the pending log into detail rows. Afterwards
        /// propertyUpdatedLog is either null, meaning nothing to record, or a LogSettingInfo
        /// stamped with BusinessName, CreateDate, PrimaryKey and TableName. When no edit is open,
        /// the call does nothing.
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // The flag is cleared before any log work. If a detail row throws, for example
                // because a string property was set to null, the edit is already closed and the
                // snapshot stays in place.
                m_Editing = false;
                if (propertyUpdatedLog != null)
                {
                    #region 添加修改日志
                    #region CreateLog
                    // Add and Delete log all 11 columns (Guid, the nine value properties and
                    // OrderId) with NewValue set to the current value and OldValue set to "". The
                    // snapshot is not consulted in this branch.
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
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = this.Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Brand",
                            ColumnAlias = LanguageHelper.GetValue(Brand_DisplayName),
                            ColumnType = this.Brand.GetType().ToString(),
                            NewValue = this.Brand.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ItemID",
                            ColumnAlias = LanguageHelper.GetValue(ItemID_DisplayName),
                            ColumnType = this.ItemID.GetType().ToString(),
                            NewValue = this.ItemID.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsEnabled",
                            ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                            ColumnType = this.IsEnabled.GetType().ToString(),
                            NewValue = this.IsEnabled.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsMain",
                            ColumnAlias = LanguageHelper.GetValue(IsMain_DisplayName),
                            ColumnType = this.IsMain.GetType().ToString(),
                            NewValue = this.IsMain.ToString(),
                            OldValue = ""
                        });
                        // A double is logged through its default ToString(), so the text follows
                        // the current culture. ColumnType is "System.Double".
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "PixelEquivalent",
                            ColumnAlias = LanguageHelper.GetValue(PixelEquivalent_DisplayName),
                            ColumnType = this.PixelEquivalent.GetType().ToString(),
                            NewValue = this.PixelEquivalent.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "CalibrationParam",
                            ColumnAlias = LanguageHelper.GetValue(CalibrationParam_DisplayName),
                            ColumnType = this.CalibrationParam.GetType().ToString(),
                            NewValue = this.CalibrationParam.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "InterfaceType",
                            ColumnAlias = LanguageHelper.GetValue(InterfaceType_DisplayName),
                            ColumnType = this.InterfaceType.GetType().ToString(),
                            NewValue = this.InterfaceType.ToString(),
                            OldValue = ""
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = ""
                        });
                    }
                    #endregion
                    #region Update Log

                    // Edit adds a row only for columns whose current value differs from the
                    // snapshot. For example, if only IsMain went from false to true, the list gets
                    // a single row: ColumnType "System.Boolean", NewValue "True", OldValue
                    // "False". Any operation type other than Add, Delete or Edit adds no rows.
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        // string != compares text, not references, so reassigning an equal string
                        // produces no row.
                        if (this._origianlCameraInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = this.Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = this._origianlCameraInfo.Guid.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.Code != this.Code)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Code",
                                ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                                ColumnType = this.Code.GetType().ToString(),
                                NewValue = this.Code.ToString(),
                                OldValue = this._origianlCameraInfo.Code.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.Name != this.Name)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Name",
                                ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                                ColumnType = this.Name.GetType().ToString(),
                                NewValue = this.Name.ToString(),
                                OldValue = this._origianlCameraInfo.Name.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.Brand != this.Brand)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Brand",
                                ColumnAlias = LanguageHelper.GetValue(Brand_DisplayName),
                                ColumnType = this.Brand.GetType().ToString(),
                                NewValue = this.Brand.ToString(),
                                OldValue = this._origianlCameraInfo.Brand.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.ItemID != this.ItemID)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "ItemID",
                                ColumnAlias = LanguageHelper.GetValue(ItemID_DisplayName),
                                ColumnType = this.ItemID.GetType().ToString(),
                                NewValue = this.ItemID.ToString(),
                                OldValue = this._origianlCameraInfo.ItemID.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.IsEnabled != this.IsEnabled)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsEnabled",
                                ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                                ColumnType = this.IsEnabled.GetType().ToString(),
                                NewValue = this.IsEnabled.ToString(),
                                OldValue = this._origianlCameraInfo.IsEnabled.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.IsMain != this.IsMain)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsMain",
                                ColumnAlias = LanguageHelper.GetValue(IsMain_DisplayName),
                                ColumnType = this.IsMain.GetType().ToString(),
                                NewValue = this.IsMain.ToString(),
                                OldValue = this._origianlCameraInfo.IsMain.ToString()
                            });
                        }
                        // This is an exact double comparison, so 1 and 1.0 count as unchanged.
                        if (this._origianlCameraInfo.PixelEquivalent != this.PixelEquivalent)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "PixelEquivalent",
                                ColumnAlias = LanguageHelper.GetValue(PixelEquivalent_DisplayName),
                                ColumnType = this.PixelEquivalent.GetType().ToString(),
                                NewValue = this.PixelEquivalent.ToString(),
                                OldValue = this._origianlCameraInfo.PixelEquivalent.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.CalibrationParam != this.CalibrationParam)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "CalibrationParam",
                                ColumnAlias = LanguageHelper.GetValue(CalibrationParam_DisplayName),
                                ColumnType = this.CalibrationParam.GetType().ToString(),
                                NewValue = this.CalibrationParam.ToString(),
                                OldValue = this._origianlCameraInfo.CalibrationParam.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.InterfaceType != this.InterfaceType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "InterfaceType",
                                ColumnAlias = LanguageHelper.GetValue(InterfaceType_DisplayName),
                                ColumnType = this.InterfaceType.GetType().ToString(),
                                NewValue = this.InterfaceType.ToString(),
                                OldValue = this._origianlCameraInfo.InterfaceType.ToString()
                            });
                        }
                        if (this._origianlCameraInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = this.OrderId.GetType().ToString(),
                                NewValue = this.OrderId.ToString(),
                                OldValue = this._origianlCameraInfo.OrderId.ToString()
                            });
                        }




                    }
                    #endregion
                    // An empty detail list sets the log to null. That happens with an Edit where
                    // nothing changed, or with any operation type other than Add, Delete or Edit.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        this.propertyUpdatedLog = null;
                    }
                    else
                    {
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        // Local time formatted as a sortable 24-hour string, for example
                        // 2020-01-31 13:05:09.
                        propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        propertyUpdatedLog.PrimaryKey = this.Guid;
                        // Every non-empty CameraInfo log is tagged with table tbCamera and keyed
                        // by the current Guid.
                        propertyUpdatedLog.TableName = "tbCamera";
                    }

                    #endregion

                    // The snapshot is released only here, inside the non-null log branch.
                    _origianlCameraInfo = null;
                }
            }

        }
    }
}
