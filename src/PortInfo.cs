/*
 * Holds the settings of one communication port and turns edits to them into audit-log details. The
 * CommunicationProperty property keeps a parsed object and the PropertyValue text in step through
 * CommSimpleFactory: it parses the text lazily on read and serializes the object on write. Editing
 * runs as BeginEdit followed by either CancelEdit or EndEdit. BeginEdit copies the tracked fields
 * into a snapshot and opens a LogSettingInfo. CancelEdit writes the snapshot back and drops the
 * log, while EndEdit compares against the snapshot to fill the log's details before discarding it.
 * The m_Editing flag makes a repeated BeginEdit, or a CancelEdit or EndEdit without an open edit,
 * do nothing.
 */
using System;
using JALRERIX.Infrastructure.Communication;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 通信端口
    /// </summary>
    public class PortInfo : EntityObjectBase
    {
        /// <summary>
        /// true: 编辑状态， false:正常状态
        /// </summary>
        bool m_Editing;

        /// <summary>
        /// Snapshot of the tracked field values taken by BeginEdit. CancelEdit restores from it and
        /// EndEdit compares against it, and both set it back to null, so it is non-null only while
        /// m_Editing is true.
        /// </summary>
        PortInfo _origianlPortInfo;

        #region 显示属性

        /// <summary>
        /// 显示属性
        /// </summary>
        const string
            Code_DisplayName = "PortInfo_Code",
            Name_DisplayName = "PortInfo_Name",
            CommType_DisplayName = "PortInfo_CommType",
            PropertyValue_DisplayName = "PortInfo_PropertyValue",
            PortType_DisplayName = "PortInfo_PortType",
            EncodingType_DisplayName = "PortInfo_EncodingType",
            Description_DisplayName = "PortInfo_Description",
            IsEnabled_DisplayName = "PortInfo_IsEnabled",
            BusinessName_DisplayName = "PortInfo_BusinessName";
        #endregion

        /// <summary>
        /// 基础设置
        /// </summary>
        public PortInfo()
        {
            // Every new port gets a fresh GUID string as its key. The string fields start as empty
            // strings rather than null, which matters because EndEdit calls GetType and ToString
            // on them directly. The other defaults are serial communication, light-source port,
            // hex encoding and disabled.
            Guid = System.Guid.NewGuid().ToString();
            Code = "";
            Name = "";
            CommType = CommType.Serial;
            PropertyValue = "";
            PortType = PortType.LightSource;
            EncodingType = EncodingType.Hex;
            Description = "";
            IsEnabled = false;
        }

        /// <summary>
        /// 编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.TextBox)]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.TextBox)]
        public string Name { get; set; }

        /// <summary>
        /// 通信方式
        /// </summary>
        [GridDisplay(DisplayName = CommType_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.TextBox)]
        public CommType CommType { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        [GridDisplay(DisplayName = PropertyValue_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.TextBox)]
        public string PropertyValue { get; set; }

        /// <summary>
        /// 端口类型(光源，上下料)
        /// </summary>
        [GridDisplay(DisplayName = PortType_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.TextBox)]
        public PortType PortType { get; set; }

        /// <summary>
        /// 编码方式(ASCII或HEX)
        /// </summary>
        [GridDisplay(DisplayName = EncodingType_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.TextBox)]
        public EncodingType EncodingType { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [GridDisplay(DisplayName = Description_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.TextBox)]
        public string Description { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        [GridDisplay(DisplayName = IsEnabled_DisplayName, Order = 8, Visible = true, ColumnType = GridColumnType.TextBox)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 通信属性
        /// </summary>
        public CommunicationProperty CommunicationProperty
        {
            get
            {
                // The first read with a non-empty PropertyValue builds the object from that text
                // according to the current CommType and caches it. Later reads return the cached
                // object without parsing again.
                if (_communicationProperty == null)
                {
                    if (string.IsNullOrEmpty(PropertyValue))
                    {
                        // An empty or null PropertyValue yields null and leaves the cache empty,
                        // so a later read, once PropertyValue has been filled, will still parse
                        // it.
                        return null;
                    }
                    // The parse depends on CommType as well as the text, so the same PropertyValue
                    // string is read differently for a different communication type.
                    _communicationProperty = CommSimpleFactory.CommunicationPropertyFromstring(PropertyValue, CommType);
                }

                return _communicationProperty;
            }
            set
            {
                // A null value, or one whose CommType differs from this port's CommType, is
                // ignored without error, and both the cache and PropertyValue stay as they were.
                if (value != null && value.CommType == CommType)
                {
                    _communicationProperty = value;
                    // Serializing back keeps PropertyValue in step with the assigned object.
                    // PropertyValue is the field that the edit snapshot, CancelEdit and the log
                    // track; the object itself is not tracked.
                    PropertyValue = CommSimpleFactory.CommunicationPropertyTostring(_communicationProperty, CommType);
                }
            }
        }

        /// <summary>
        /// 缓存
        /// </summary>
        CommunicationProperty _communicationProperty;
        /// <summary>
        /// 名称 
        /// </summary>
        [GridDisplay(DisplayName = Name_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.TextBox)]
        public string Name_Language
        {
            get
            {
                // Falls back to an empty string when no LanguageInfo is attached, so reading this
                // column does not throw on a null reference.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                else
                {
                    // The displayed text comes from the attached LanguageInfo, while Name itself
                    // holds that entry's Guid, as set by the Name_LanguageInfo setter.
                    return Name_LanguageInfo.GetName();
                }
            }
        }
        /// <summary>
        /// 缓存
        /// </summary>
        LanguageInfo _name_LanguageInfo;
        /// <summary>
        /// 名称 
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get
            {
                return _name_LanguageInfo;
            }
            set
            {
                // Assigning a LanguageInfo also overwrites Name with that entry's Guid, so Name
                // stores the key of the localized text. Assigning null clears the reference but
                // keeps the current Name.
                _name_LanguageInfo = value;
                if (value != null)
                {
                    Name = value.Guid;
                }
            }
        }

        #region IEditableObject Interface
        /// <summary>
        /// 复制对象
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy. The copy shares the cached
            // CommunicationProperty, the LanguageInfo, and any snapshot and log references with
            // this object, and it also copies the m_Editing flag.
            PortInfo atr = this.MemberwiseClone() as PortInfo;
            // The copy gets its own GUID so the two objects do not carry the same key.
            atr.Guid = System.Guid.NewGuid().ToString();
            return atr;
        }

        /// <summary>
        /// 开始编辑对象
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // Only the first BeginEdit of an edit session takes effect. A second call before
            // CancelEdit or EndEdit keeps the earlier snapshot and log, so changes are measured
            // from the state at the first call.
            if (m_Editing != true)
            {
                // The snapshot copies the ten columns that CancelEdit restores and EndEdit logs,
                // including OrderId from the base class; Name_LanguageInfo and the
                // CommunicationProperty cache are not part of it. new PortInfo() first generates a
                // throwaway GUID, which the initializer replaces with this.Guid.
                _origianlPortInfo = new PortInfo()
                {
                    Guid = this.Guid,
                    Code = this.Code,
                    Name = this.Name,
                    CommType = this.CommType,
                    PropertyValue = this.PropertyValue,
                    OrderId = this.OrderId,
                    PortType = this.PortType,
                    EncodingType = this.EncodingType,
                    Description = this.Description,
                    IsEnabled = this.IsEnabled,

                };
                m_Editing = true;

                // The caller's operation type is stored on the log and later decides in EndEdit
                // whether every column is written or only the changed ones. The log is keyed by
                // the GUID as it stood when editing began.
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
            // Without an open edit there is no snapshot to restore from, so the call does nothing.
            if (m_Editing == true)
            {
                // Fields are written back one by one from the snapshot, including the Guid, so a
                // key changed during the edit reverts as well.
                this.Guid = _origianlPortInfo.Guid;
                this.Code = _origianlPortInfo.Code;
                this.Name = _origianlPortInfo.Name;
                this.CommType = _origianlPortInfo.CommType;
                // The CommunicationProperty cache is dropped with the restored PropertyValue, so
                // the getter parses the restored text instead of returning a cancelled object.
                this.PropertyValue = _origianlPortInfo.PropertyValue;
                _communicationProperty = null;
                this.OrderId = _origianlPortInfo.OrderId;
                this.PortType = _origianlPortInfo.PortType;
                this.EncodingType = _origianlPortInfo.EncodingType;
                this.Description = _origianlPortInfo.Description;
                this.IsEnabled = _origianlPortInfo.IsEnabled;
                // Clearing the flag, the snapshot and the pending log closes the session, so a
                // following EndEdit finds no open edit and records nothing.
                m_Editing = false;

                _origianlPortInfo = null;

                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑对象
        /// </summary>
        public override void EndEdit()
        {
            // Only closes an open edit; calling it twice, or without BeginEdit, does nothing.
            if (m_Editing == true)
            {
                m_Editing = false;

                // propertyUpdatedLog is the log created in BeginEdit; when it is absent, detail
                // building is skipped and only the snapshot is released.
                if (propertyUpdatedLog != null)
                {
                    // Add and Delete record every tracked column with an empty OldValue, because
                    // the whole row is new or removed. Adding a port therefore writes ten details,
                    // Guid through Description.
                    if (propertyUpdatedLog.OperationType == OperationType.Add ||
                        propertyUpdatedLog.OperationType == OperationType.Delete)
                    {
                        // Each detail pairs the column name with a localized alias looked up from
                        // its display-name key. Guid_DisplayName and OrderId_DisplayName are not
                        // declared in this class. ColumnType is the runtime type name, for example
                        // System.String for a string column and System.Boolean for IsEnabled.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = "",
                        });
                        // Code, Name, PropertyValue and Description must be non-null at this
                        // point, because GetType and ToString are called on them directly. The
                        // constructor starts them as empty strings.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = Name.GetType().ToString(),
                            NewValue = this.Name.ToString(),
                            OldValue = "",
                        });
                        // Enum columns log their full enum type name as ColumnType and the member
                        // name as NewValue, such as Serial for the default CommType.
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "CommType",
                            ColumnAlias = LanguageHelper.GetValue(CommType_DisplayName),
                            ColumnType = CommType.GetType().ToString(),
                            NewValue = this.CommType.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "PropertyValue",
                            ColumnAlias = LanguageHelper.GetValue(PropertyValue_DisplayName),
                            ColumnType = PropertyValue.GetType().ToString(),
                            NewValue = this.PropertyValue.ToString(),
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
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "PortType",
                            ColumnAlias = LanguageHelper.GetValue(PortType_DisplayName),
                            ColumnType = PortType.GetType().ToString(),
                            NewValue = this.PortType.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsEnabled",
                            ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                            ColumnType = IsEnabled.GetType().ToString(),
                            NewValue = this.IsEnabled.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "EncodingType",
                            ColumnAlias = LanguageHelper.GetValue(EncodingType_DisplayName),
                            ColumnType = EncodingType.GetType().ToString(),
                            NewValue = this.EncodingType.ToString(),
                            OldValue = "",
                        });
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Description",
                            ColumnAlias = LanguageHelper.GetValue(Description_DisplayName),
                            ColumnType = Description.GetType().ToString(),
                            NewValue = this.Description.ToString(),
                            OldValue = "",
                        });
                    }
                    // For Edit, only columns whose value differs from the snapshot are logged,
                    // each with both its old and new value. If Code was "A1" and is set to another
                    // string "A1", the string != compares by value and no detail is added.
                    if (propertyUpdatedLog.OperationType == OperationType.Edit)
                    {
                        // The Guid can differ here only if it was reassigned during the edit; the
                        // new key is logged next to the old one.
                        if (_origianlPortInfo.Guid != this.Guid)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Guid",
                                ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                                ColumnType = Guid.GetType().ToString(),
                                NewValue = this.Guid.ToString(),
                                OldValue = _origianlPortInfo.Guid.ToString(),
                            });
                        }
                        if (_origianlPortInfo.Code != this.Code)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Code",
                                ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                                ColumnType = Code.GetType().ToString(),
                                NewValue = this.Code.ToString(),
                                OldValue = _origianlPortInfo.Code.ToString(),
                            });
                        }
                        if (_origianlPortInfo.Name != this.Name)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Name",
                                ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                                ColumnType = Name.GetType().ToString(),
                                NewValue = this.Name.ToString(),
                                OldValue = _origianlPortInfo.Name.ToString(),
                            });
                        }
                        if (_origianlPortInfo.CommType != this.CommType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "CommType",
                                ColumnAlias = LanguageHelper.GetValue(CommType_DisplayName),
                                ColumnType = CommType.GetType().ToString(),
                                NewValue = this.CommType.ToString(),
                                OldValue = _origianlPortInfo.CommType.ToString(),
                            });
                        }
                        // PropertyValue is compared as text, so a change made through the
                        // CommunicationProperty setter is logged as a change of its serialized
                        // string.
                        if (_origianlPortInfo.PropertyValue != this.PropertyValue)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "PropertyValue",
                                ColumnAlias = LanguageHelper.GetValue(PropertyValue_DisplayName),
                                ColumnType = PropertyValue.GetType().ToString(),
                                NewValue = this.PropertyValue.ToString(),
                                OldValue = _origianlPortInfo.PropertyValue.ToString(),
                            });
                        }
                        // OrderId comes from the base class but is snapshotted and compared like
                        // the port's own columns.
                        if (_origianlPortInfo.OrderId != this.OrderId)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "OrderId",
                                ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                                ColumnType = OrderId.GetType().ToString(),
                                NewValue = this.OrderId.ToString(),
                                OldValue = _origianlPortInfo.OrderId.ToString(),
                            });
                        }
                        if (_origianlPortInfo.PortType != this.PortType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "PortType",
                                ColumnAlias = LanguageHelper.GetValue(PortType_DisplayName),
                                ColumnType = PortType.GetType().ToString(),
                                NewValue = this.PortType.ToString(),
                                OldValue = _origianlPortInfo.PortType.ToString(),
                            });
                        }
                        // Enum and bool columns compare by value, so switching EncodingType from
                        // Hex and back again before EndEdit logs nothing for that column.
                        if (_origianlPortInfo.EncodingType != this.EncodingType)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "EncodingType",
                                ColumnAlias = LanguageHelper.GetValue(EncodingType_DisplayName),
                                ColumnType = EncodingType.GetType().ToString(),
                                NewValue = this.EncodingType.ToString(),
                                OldValue = _origianlPortInfo.EncodingType.ToString(),
                            });
                        }
                        if (_origianlPortInfo.Description != this.Description)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "Description",
                                ColumnAlias = LanguageHelper.GetValue(Description_DisplayName),
                                ColumnType = Description.GetType().ToString(),
                                NewValue = this.Description.ToString(),
                                OldValue = _origianlPortInfo.Description.ToString(),
                            });
                        }
                        if (_origianlPortInfo.IsEnabled != this.IsEnabled)
                        {
                            propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo()
                            {
                                LogGuid = propertyUpdatedLog.Guid,
                                ColumnName = "IsEnabled",
                                ColumnAlias = LanguageHelper.GetValue(IsEnabled_DisplayName),
                                ColumnType = IsEnabled.GetType().ToString(),
                                NewValue = this.IsEnabled.ToString(),
                                OldValue = _origianlPortInfo.IsEnabled.ToString(),
                            });
                        }
                    }
                    // When no details were collected, for example after an Edit that changed
                    // nothing, the log is set to null so no empty record is left on the object.
                    if (propertyUpdatedLog.DetailList.Count == 0)
                    {
                        propertyUpdatedLog = null;
                    }
                    else
                    {
                        // Only a log that has details is completed. It gets a localized business
                        // name, the local time as year-month-day and 24-hour hours:minutes:seconds
                        // text, and the table name tbPort.
                        propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                        propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // PrimaryKey is set again from the current Guid, which replaces the key
                        // stored at BeginEdit if the Guid changed during the edit.
                        propertyUpdatedLog.PrimaryKey = this.Guid;
                        propertyUpdatedLog.TableName = "tbPort";
                    }
                }

                // The snapshot is released after the comparison. Unlike in CancelEdit,
                // propertyUpdatedLog is left as completed or nulled above.
                _origianlPortInfo = null;
            }
        }
        #endregion
    }
}
