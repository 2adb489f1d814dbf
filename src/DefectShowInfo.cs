/*
 * Holds one defect display definition (code, name, marker shape, priority, color string and
 * built-in flag) and records an audit log of what changed during an edit session. BeginEdit
 * snapshots the current field values and opens a LogSettingInfo carrying the operation type.
 * CancelEdit copies the snapshot back and drops the log. EndEdit turns the differences into
 * LogSettingDetailInfo rows and stamps the log for table tbDefectShow. The three edit methods
 * share m_Editing, the snapshot and the inherited propertyUpdatedLog, so CancelEdit and EndEdit do
 * nothing until BeginEdit has run. Name can be driven by an attached LanguageInfo, whose Guid it
 * then stores.
 */
using JALRERIX.Infrastructure;
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// The private *_DisplayName constants repeat the GridDisplay DisplayName strings. EndEdit
    /// passes them to LanguageHelper.GetValue to get each column's localized alias for the log
    /// rows.
    /// </summary>
    public class DefectShowInfo : EntityObjectBase
    {  
        //记录是否处于编辑状态
        private bool m_Editing;
        //实体备份
        private DefectShowInfo _origianlDefectShowInfo;
        //显示属性"Code"关联的键
        private const string Code_DisplayName = "DefectShowInfo_Code";
        //显示属性"Name"关联的键
        private const string Name_DisplayName = "DefectShowInfo_Name";
        //显示属性"Shape"关联的键
        private const string Shape_DisplayName = "DefectShowInfo_Shape";
        //显示属性"Priority"关联的键
        private const string Priority_DisplayName = "DefectShowInfo_Priority";
        //显示属性"ARGB"关联的键
        private const string ARGB_DisplayName = "DefectShowInfo_ARGB";
        //显示属性"IsSystem"关联的键
        private const string IsSystem_DisplayName = "DefectShowInfo_IsSystem";
        //显示属性"BusinessName"关联的键
        private const string BusinessName_DisplayName = "DefectShowInfo_BusinessName";
        public DefectShowInfo()
        {
            // Each new instance gets its own random Guid string; the BeginEdit snapshot replaces
            // it with the live entity's Guid through its object initializer.
            Guid = System.Guid.NewGuid().ToString();
            // String fields start as empty strings because EndEdit calls GetType() and ToString()
            // on them; a string field set to null before EndEdit would throw a
            // NullReferenceException there.
            Code = "";
            Name = "";
            // A fresh entity therefore logs Shape as "Contour" and Priority as "Level1" on Add,
            // since enum ToString() yields the member name.
            Shape = SignShape.Contour;
            Priority = DefectPriority.Level1;
            ARGB = "";
            IsSystem = false;       
        }
        /// <summary>
        /// 缺陷代码
        ///GridDisplay{DisplayName="DefectShowInfo_Code",Order=1,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_Code", Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public string Code { get; set; }
        /// <summary>
        /// 缺陷名称
        ///GridDisplay{DisplayName="DefectShowInfo_Name",Order=2,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_Name", Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public string Name { get; set; }
        /// <summary>
        /// 缺陷形状列表
        ///GridDisplay{DisplayName="DefectShowInfo_Shape",Order=3,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_Shape", Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public SignShape Shape { get; set; }
        /// <summary>
        ///缺陷等级列表
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_Priority", Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public DefectPriority Priority { get; set; }
        /// <summary>
        /// 颜色列表
        ///GridDisplay{DisplayName="DefectShowInfo_ARGB",Order=5,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_ARGB", Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public string ARGB { get; set; }
        /// <summary>
        /// 是否系统内置
        ///GridDisplay{DisplayName="DefectShowInfo_IsSystem",Order=6,Visible=true,ColumnType=GridColumnType.String}
        /// </summary>
        [GridDisplay(DisplayName = "DefectShowInfo_IsSystem", Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public bool IsSystem { get; set; }

        #region 添加非基础属性和字段
        ///GridDisplay{DisplayName="DefectShowInfo_Name",Order=7,Visible=true,ColumnType=GridColumnType.String}
        ///语言配置下显示的缺陷名称
        [GridDisplay(DisplayName = "DefectShowInfo_Name", Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public string Name_Language
        {
            get
            {
                // Shares the DefectShowInfo_Name display key with Name but sits at grid Order 7.
                // It returns an empty string when no language object is attached, otherwise
                // whatever LanguageInfo.GetName() yields.
                if (Name_LanguageInfo == null)
                {
                    return "";
                }
                return Name_LanguageInfo.GetName();
            }
        }

        /// <summary>
        /// Not part of the BeginEdit snapshot, so CancelEdit restores Name but keeps whatever
        /// language object is attached at that moment.
        /// </summary>
        private LanguageInfo _name_LanguageInfo;
        /// <summary>
        ///缺陷名称语言对象
        /// </summary>
        public LanguageInfo Name_LanguageInfo
        {
            get { return _name_LanguageInfo; }
            set
            {
                _name_LanguageInfo = value;
                // Attaching an object overwrites Name with that object's Guid, so Name holds a
                // Guid rather than readable text; assigning null detaches the object but leaves
                // Name unchanged.
                if (value != null)
                {
                    Name = value.Guid;
                }
            }
        }
        #endregion
        //复制对象
        public override Object Clone()
        {
            // MemberwiseClone copies every field shallowly, including the shared LanguageInfo
            // reference, m_Editing, the snapshot and the pending log, so cloning mid-edit carries
            // that edit state into the copy.
            DefectShowInfo item = this.MemberwiseClone() as DefectShowInfo;
            // A new Guid makes the copy a distinct entity, whose later log rows and PrimaryKey
            // differ from the source's.
            item.Guid = System.Guid.NewGuid().ToString();
            return item;
        }
        //开启编辑状态
        public override void BeginEdit(OperationType opertationType)
        {
            // A repeated BeginEdit during an open session is ignored, keeping the first snapshot
            // and operation type.
            if (!m_Editing)
            {
                // Only the scalar properties and the inherited OrderId are copied; these are
                // exactly the columns CancelEdit restores and EndEdit compares.
                _origianlDefectShowInfo = new DefectShowInfo()
                {
                    Guid = this.Guid,
                    Code = this.Code,
                    Name = this.Name,
                    Shape = this.Shape,
                    Priority = this.Priority,
                    ARGB = this.ARGB,
                    IsSystem = this.IsSystem,
                    OrderId = this.OrderId,
                };
                //开启编辑状态
                m_Editing = true;
                // The new log carries only the operation type. EndEdit fills in its key, table,
                // business name and timestamp, and does so only when the log has detail rows.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }

        //取消编辑状态
        public override void CancelEdit()
        {
            // Does nothing unless BeginEdit opened a session.
            if (m_Editing)
            {
                //放弃修改
                this.Guid = _origianlDefectShowInfo.Guid;
                // Every snapshotted column, Guid included, is copied back, so CancelEdit rolls
                // back the Guid as well as the data.
                this.Code = _origianlDefectShowInfo.Code;
                this.Name = _origianlDefectShowInfo.Name;
                this.Shape = _origianlDefectShowInfo.Shape;
                this.Priority = _origianlDefectShowInfo.Priority;
                this.ARGB = _origianlDefectShowInfo.ARGB;
                this.IsSystem = _origianlDefectShowInfo.IsSystem;
                this.OrderId = _origianlDefectShowInfo.OrderId;

                //退出编辑
                m_Editing = false;
                // Dropping the snapshot and the log ends the session: a following EndEdit sees
                // m_Editing false and records nothing.
                _origianlDefectShowInfo = null;
                propertyUpdatedLog = null;
            }
        }
        //完成编辑状态
        public override void EndEdit()
        {
            // Needs an open session from BeginEdit. m_Editing is cleared before anything else, so
            // the entity leaves edit mode even on the early return below.
            if (m_Editing)
            {
                m_Editing = false;

                // If propertyUpdatedLog was set to null during the session, no rows are built.
                if (propertyUpdatedLog == null)
                {
                    return;
                }

                //添加, 删除 
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    // Add and Delete log every column with an empty OldValue, whether or not it
                    // changed. ColumnType is the runtime type name of the current value, such as
                    // "System.String" for Code, and ColumnAlias is the localized text for the
                    // column's display key.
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
                        ColumnName = "Code",
                        ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                        ColumnType = Code.GetType().ToString(),
                        NewValue = Code.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Name",
                        ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                        ColumnType = Name.GetType().ToString(),
                        NewValue = Name.ToString(),
                        OldValue = "",
                    });
                    // For Shape, ColumnType is the enum's full type name and NewValue its member
                    // name, e.g. "Contour" for a default entity.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Shape",
                        ColumnAlias = LanguageHelper.GetValue(Shape_DisplayName),
                        ColumnType = Shape.GetType().ToString(),
                        NewValue = Shape.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Priority",
                        ColumnAlias = LanguageHelper.GetValue(Priority_DisplayName),
                        ColumnType = Priority.GetType().ToString(),
                        NewValue = Priority.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ARGB",
                        ColumnAlias = LanguageHelper.GetValue(ARGB_DisplayName),
                        ColumnType = ARGB.GetType().ToString(),
                        NewValue = ARGB.ToString(),
                        OldValue = "",
                    });
                    // bool.ToString() gives "True" or "False", which is what lands in NewValue.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "IsSystem",
                        ColumnAlias = LanguageHelper.GetValue(IsSystem_DisplayName),
                        ColumnType = IsSystem.GetType().ToString(),
                        NewValue = IsSystem.ToString(),
                        OldValue = "",
                    });
                    // OrderId, Guid_DisplayName and OrderId_DisplayName come from the base class;
                    // these rows are built the same way as the others.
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
                    // Edit logs only columns that differ from the snapshot, and each row holds
                    // both the old and the new text.
                    if (_origianlDefectShowInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = Guid.GetType().ToString(),
                            NewValue = Guid.ToString(),
                            OldValue = _origianlDefectShowInfo.Guid.ToString(),
                        });
                    }
                    // String != compares values ordinally, so changing Code from "A1" to "a1" adds
                    // one row with OldValue "A1" and NewValue "a1", while re-entering the same
                    // text adds none.
                    if (_origianlDefectShowInfo.Code != this.Code)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = Code.GetType().ToString(),
                            NewValue = Code.ToString(),
                            OldValue = _origianlDefectShowInfo.Code.ToString(),
                        });
                    }
                    // Since the Name_LanguageInfo setter writes a Guid into Name, switching
                    // language objects shows up here as one Guid string replacing another.
                    if (_origianlDefectShowInfo.Name != this.Name)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Name",
                            ColumnAlias = LanguageHelper.GetValue(Name_DisplayName),
                            ColumnType = Name.GetType().ToString(),
                            NewValue = Name.ToString(),
                            OldValue = _origianlDefectShowInfo.Name.ToString(),
                        });
                    }
                    if (_origianlDefectShowInfo.Shape != this.Shape)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Shape",
                            ColumnAlias = LanguageHelper.GetValue(Shape_DisplayName),
                            ColumnType = Shape.GetType().ToString(),
                            NewValue = Shape.ToString(),
                            OldValue = _origianlDefectShowInfo.Shape.ToString(),
                        });
                    }
                    // Enum columns compare by underlying value and are logged by member name, e.g.
                    // OldValue "Level1".
                    if (_origianlDefectShowInfo.Priority != this.Priority)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Priority",
                            ColumnAlias = LanguageHelper.GetValue(Priority_DisplayName),
                            ColumnType = Priority.GetType().ToString(),
                            NewValue = Priority.ToString(),
                            OldValue = _origianlDefectShowInfo.Priority.ToString(),
                        });
                    }
                    if (_origianlDefectShowInfo.ARGB != this.ARGB)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ARGB",
                            ColumnAlias = LanguageHelper.GetValue(ARGB_DisplayName),
                            ColumnType = ARGB.GetType().ToString(),
                            NewValue = ARGB.ToString(),
                            OldValue = _origianlDefectShowInfo.ARGB.ToString(),
                        });
                    }
                    if (_origianlDefectShowInfo.IsSystem != this.IsSystem)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "IsSystem",
                            ColumnAlias = LanguageHelper.GetValue(IsSystem_DisplayName),
                            ColumnType = IsSystem.GetType().ToString(),
                            NewValue = IsSystem.ToString(),
                            OldValue = _origianlDefectShowInfo.IsSystem.ToString(),
                        });
                    }
                    if (_origianlDefectShowInfo.OrderId != this.OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = OrderId.GetType().ToString(),
                            NewValue = OrderId.ToString(),
                            OldValue = _origianlDefectShowInfo.OrderId.ToString(),
                        });
                    }
                }
                //编辑没有变更数据
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    // An empty detail list, for example an Edit where every column matches the
                    // snapshot, leaves propertyUpdatedLog null, so no log exists for this session.
                    propertyUpdatedLog = null;
                }
                else
                {
                    // A non-empty log is completed with the localized business name, the local
                    // time as text in yyyy-MM-dd HH:mm:ss form, the current Guid as PrimaryKey and
                    // the fixed table name tbDefectShow.
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbDefectShow";
                }

                // The snapshot is released, while the completed log stays in propertyUpdatedLog
                // for code that reads it after EndEdit.
                _origianlDefectShowInfo = null;
            }
        }

    }
}
