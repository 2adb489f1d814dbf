/*
 * Holds one language record: a source scope, a code, and a display name in each of four languages.
 * GetName and SetName read and write the name for the current UI language. Setting any name also
 * copies that value into every name that is still blank or whitespace, so a record entered in one
 * language shows something in all four. BeginEdit snapshots the fields and opens a change log, and
 * CancelEdit restores the snapshot. EndEdit compares the fields against the snapshot and fills the
 * inherited propertyUpdatedLog with one detail row per logged column, or sets it to null when
 * nothing is recorded.
 */
using System;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 语言
    /// </summary>
    [Serializable]
    public class LanguageInfo : EntityObjectBase
    {

        /// <summary>
        /// True between BeginEdit and the next CancelEdit or EndEdit. While set, a second BeginEdit
        /// does nothing; while clear, CancelEdit and EndEdit do nothing.
        /// </summary>
        private bool m_Editing;
        /// <summary>
        /// Copy of the field values taken by BeginEdit. CancelEdit restores from it, EndEdit
        /// compares against it, and both set it back to null when they finish.
        /// </summary>
        private LanguageInfo _origianlLanguageInfo;


        /// <summary>
        /// Resource keys. Each one is the grid column's display name in its attribute and, passed
        /// to LanguageHelper.GetValue, the column alias written into log rows.
        /// BusinessName_DisplayName only names the whole log entry.
        /// </summary>
        private const string SourceScope_DisplayName = "LanguageInfo_SourceScope";
        private const string Code_DisplayName = "LanguageInfo_Code";
        private const string CNName_DisplayName = "LanguageInfo_CNName";
        private const string TWName_DisplayName = "LanguageInfo_TWName";
        private const string ENName_DisplayName = "LanguageInfo_ENName";
        private const string DEName_DisplayName = "LanguageInfo_DEName";
        private const string BusinessName_DisplayName = "LanguageInfo_BusinessName";

        /// <summary>
        /// Backing fields for the four names. BeginEdit and CancelEdit write them directly so the
        /// setters' blank-filling does not run.
        /// </summary>
        private string _CNName;
        private string _TWName;
        private string _ENName;
        private string _DEName;


        /// <summary>
        /// Every new instance, including the snapshot BeginEdit builds, gets a fresh Guid and
        /// Client scope. Setting each name to an empty string leaves all four empty, because the
        /// fill-in only copies that empty value into fields that are already blank. It also keeps
        /// them non-null for the GetType and ToString calls in EndEdit.
        /// </summary>
        public LanguageInfo()
        {
        Guid = System.Guid.NewGuid().ToString();
        SourceScope = Entity.SourceScope.Client;
        Code = "";
        CNName = "";
        TWName = "";
        ENName = "";
        DEName = "";

        }

        /// <summary>
        /// 来源范围
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = SourceScope_DisplayName, Order = 2, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public SourceScope SourceScope
        {
            get;
            set;
        }

        /// <summary>
        /// 语言代码
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = Code_DisplayName, Order = 3, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// 中文名称
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = CNName_DisplayName, Order = 4, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string CNName
        {
            get
            {
                return _CNName;
            }
            // Stores the value, then offers it to every blank name. Example: on a new record,
            // setting CNName to "Chinese" also sets TW, EN and DE to "Chinese"; a later DEName =
            // "Chinesisch" changes only DE, because the others are no longer blank.
            set
            {
                _CNName = value;
                setOtherLanguageName(value);
            }
        }

        /// <summary>
        /// 繁体名称
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = TWName_DisplayName, Order = 5, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string TWName
        {
            get
            {
                return _TWName;
            }
            // Clearing this name to empty or whitespace leaves it blank, since the fill-in then
            // only copies that blank value back into it and into the other blank fields.
            set
            {
                _TWName = value;
                setOtherLanguageName(value);
            }
        }

        /// <summary>
        /// 英文名称
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = ENName_DisplayName, Order = 6, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string ENName
        {
            get
            {
                return _ENName;
            }
            // Null counts as blank, so setting null also copies null into every other blank name.
            set
            {
                _ENName = value;
                setOtherLanguageName(value);
            }
        }

        /// <summary>
        /// 德文名称
        /// </summary>
        [Infrastructure.GridDisplay(DisplayName = DEName_DisplayName, Order = 7, Visible = true, ColumnType = Infrastructure.GridColumnType.Text)]
        public string DEName
        {
            get
            {
                return _DEName;
            }
            // Because of the fill-in, one assignment during an open edit can change several names
            // at once, and EndEdit logs each name that changed.
            set
            {
                _DEName = value;
                setOtherLanguageName(value);
            }
        }

        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="name"></param>
        public void SetName(string name)
        {
            // Writes the name into the field for the current UI language; that setter already
            // fills the blank names.
            switch (Infrastructure.LanguageHelper.Language)
            {
                case Infrastructure.Language.CN:
                    CNName = name;
                    break;
                case Infrastructure.Language.EN:
                    ENName = name;
                    break;
                case Infrastructure.Language.TW:
                    TWName = name;
                    break;
                case Infrastructure.Language.DE:
                    DEName = name;
                    break;

            }
            // For a language outside the four cases no field is set above, so only this call runs
            // and only blank names receive the value. Otherwise it repeats the fill the setter
            // just did.
            setOtherLanguageName(name);
        }

        /// <summary>
        /// 设置其他语言的名字
        /// </summary>
        /// <param name="name"></param>
        private void setOtherLanguageName(string name)
        {
            // Each check reads through the property but writes the backing field, so filling one
            // name never calls another setter and cannot recurse.
            if (string.IsNullOrWhiteSpace(CNName))
            {
                _CNName = name;
            }
            if (string.IsNullOrWhiteSpace(ENName))
            {
                _ENName = name;
            }
            if (string.IsNullOrWhiteSpace(TWName))
            {
                _TWName = name;
            }
            if (string.IsNullOrWhiteSpace(DEName))
            {
                _DEName = name;
            }
        }

        /// <summary>
        /// 根据当前语言获取名称
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            // Stays empty when the current language is none of the four cases, so callers get ""
            // rather than a fallback name.
            string result = "";
            switch (Infrastructure.LanguageHelper.Language)
            {
                case Infrastructure.Language.CN:
                    result = CNName;
                    break;
                case Infrastructure.Language.EN:
                    result = ENName;
                    break;
                case Infrastructure.Language.TW:
                    result = TWName;
                    break;
                case Infrastructure.Language.DE:
                    result = DEName;
                    break;
            }
            return result;
        }


        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // This is a shallow copy; it leaves the source's edit and pending log behind.
            LanguageInfo cloneObject = this.MemberwiseClone() as LanguageInfo;
            // The copy gets its own Guid, so it is a separate record with a separate key; every
            // other field, including the four names, comes over from the source unchanged.
            cloneObject.Guid = System.Guid.NewGuid().ToString();
            // With the flag off, the copy can start its own BeginEdit, which replaces the snapshot
            // reference MemberwiseClone carried over.
            cloneObject.m_Editing = false;
            cloneObject.propertyUpdatedLog = null;
            return cloneObject;
        }
        public override void BeginEdit(OperationType opertationType)
        {
            // Only the first BeginEdit of an edit takes effect, so the snapshot and the operation
            // type come from that call and later calls cannot overwrite them.
            if (m_Editing == false)
            {
                // The names go into the snapshot's backing fields, past the setters' fill-in, so
                // a blank name stays blank in the snapshot.
                _origianlLanguageInfo = new LanguageInfo
                {
                    Guid = this.Guid,
                    SourceScope = this.SourceScope,
                    Code = this.Code,
                    _CNName = this.CNName,
                    _TWName = this.TWName,
                    _ENName = this.ENName,
                    _DEName = this.DEName,
					OrderId = this.OrderId,
                };
                // The flag is set only after the snapshot exists; CancelEdit and EndEdit read the
                // snapshot whenever the flag is set.
                m_Editing = true;
                // A new log each time an edit opens. PrimaryKey is set again in EndEdit, because
                // Guid may change during the edit.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,
                    PrimaryKey = this.Guid,
                };
            }
        }

        public override void CancelEdit()
        {
            if (m_Editing == true)
            {
                // Guid, SourceScope, Code and OrderId have plain setters, so restoring them
                // through the properties has no side effects.
                this.Guid = _origianlLanguageInfo.Guid;
                this.SourceScope = _origianlLanguageInfo.SourceScope;
                this.Code = _origianlLanguageInfo.Code;
                // The names are restored past the setters, so no fill-in changes a restored
                // blank name.
                this._CNName = _origianlLanguageInfo.CNName;
                this._TWName = _origianlLanguageInfo.TWName;
                this._ENName = _origianlLanguageInfo.ENName;
                this._DEName = _origianlLanguageInfo.DEName;
				this.OrderId = _origianlLanguageInfo.OrderId;
                // Clearing the flag, snapshot and log ends the edit with nothing recorded.
                m_Editing = false;
                _origianlLanguageInfo = null;
                propertyUpdatedLog = null;

            }
        }
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag drops before any logging, so the object leaves edit mode on every path
                // below, including the early return.
                m_Editing = false;
                // A null log means there is nothing to record, and the method returns here.
                if (propertyUpdatedLog == null)
                {
                    return;
                }
                // For Add and Delete, all eight columns are logged with an empty OldValue and the
                // current value as NewValue, without consulting the snapshot. GetType and ToString
                // are called on each value, so none may be null; ColumnType is the runtime type
                // name, such as System.String for the string columns.
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Guid",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                        ColumnType = this.Guid.GetType().ToString(),
                        NewValue = this.Guid.ToString(),
                        OldValue = "",
                    });
                    // SourceScope's ColumnType is the enum's full type name, and its NewValue is
                    // the member name that ToString gives.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "SourceScope",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(SourceScope_DisplayName),
                        ColumnType = this.SourceScope.GetType().ToString(),
                        NewValue = this.SourceScope.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "Code",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                        ColumnType = this.Code.GetType().ToString(),
                        NewValue = this.Code.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "CNName",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(CNName_DisplayName),
                        ColumnType = this.CNName.GetType().ToString(),
                        NewValue = this.CNName.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "TWName",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(TWName_DisplayName),
                        ColumnType = this.TWName.GetType().ToString(),
                        NewValue = this.TWName.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "ENName",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(ENName_DisplayName),
                        ColumnType = this.ENName.GetType().ToString(),
                        NewValue = this.ENName.ToString(),
                        OldValue = "",
                    });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "DEName",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(DEName_DisplayName),
                        ColumnType = this.DEName.GetType().ToString(),
                        NewValue = this.DEName.ToString(),
                        OldValue = "",
                    });
                    // OrderId, Guid and their display-name keys are inherited from the base class,
                    // as is propertyUpdatedLog.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                    {
                        LogGuid = propertyUpdatedLog.Guid,
                        ColumnName = "OrderId",
                        ColumnAlias = Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                        ColumnType = this.OrderId.GetType().ToString(),
                        NewValue = this.OrderId.ToString(),
                        OldValue = "",
                    });
                    }
                // For Edit, only columns that differ from the snapshot get a row, carrying both
                // old and new values. Strings compare with ordinal equality and SourceScope by
                // enum value. Any operation type other than Add, Delete or Edit adds no rows, so
                // the log is dropped below.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                                    if (_origianlLanguageInfo.Guid != this.Guid)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Guid",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(Guid_DisplayName),
                            ColumnType = this.Guid.GetType().ToString(),
                            NewValue = this.Guid.ToString(),
                            OldValue = _origianlLanguageInfo.Guid.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.SourceScope != this.SourceScope)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "SourceScope",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(SourceScope_DisplayName),
                            ColumnType = this.SourceScope.GetType().ToString(),
                            NewValue = this.SourceScope.ToString(),
                            OldValue = _origianlLanguageInfo.SourceScope.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.Code != this.Code)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "Code",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(Code_DisplayName),
                            ColumnType = this.Code.GetType().ToString(),
                            NewValue = this.Code.ToString(),
                            OldValue = _origianlLanguageInfo.Code.ToString(),
                        });
                    }
                    // Blank-filling during the edit shows up here. Example: the snapshot has all
                    // four names "", then ENName = "English" fills the others too, so EndEdit adds
                    // CNName, TWName and DEName rows from "" to "English" beside the ENName row.
                    if (_origianlLanguageInfo.CNName != this.CNName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "CNName",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(CNName_DisplayName),
                            ColumnType = this.CNName.GetType().ToString(),
                            NewValue = this.CNName.ToString(),
                            OldValue = _origianlLanguageInfo.CNName.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.TWName != this.TWName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "TWName",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(TWName_DisplayName),
                            ColumnType = this.TWName.GetType().ToString(),
                            NewValue = this.TWName.ToString(),
                            OldValue = _origianlLanguageInfo.TWName.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.ENName != this.ENName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "ENName",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(ENName_DisplayName),
                            ColumnType = this.ENName.GetType().ToString(),
                            NewValue = this.ENName.ToString(),
                            OldValue = _origianlLanguageInfo.ENName.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.DEName != this.DEName)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "DEName",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(DEName_DisplayName),
                            ColumnType = this.DEName.GetType().ToString(),
                            NewValue = this.DEName.ToString(),
                            OldValue = _origianlLanguageInfo.DEName.ToString(),
                        });
                    }
                    if (_origianlLanguageInfo.OrderId != this.OrderId)
                    {
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo
                        {
                            LogGuid = propertyUpdatedLog.Guid,
                            ColumnName = "OrderId",
                            ColumnAlias = Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName),
                            ColumnType = this.OrderId.GetType().ToString(),
                            NewValue = this.OrderId.ToString(),
                            OldValue = _origianlLanguageInfo.OrderId.ToString(),
                        });
                    }
                    }
                // An empty detail list leaves propertyUpdatedLog null, the sign that this edit
                // recorded nothing.
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    propertyUpdatedLog = null;
                    }
                else
                {
                    // Stamped only when rows exist: the localized business name, the local time as
                    // yyyy-MM-dd HH:mm:ss, the Guid current at this point (which may differ from
                    // the one set in BeginEdit), and the fixed table name tbLanguage.
                    propertyUpdatedLog.BusinessName = Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    propertyUpdatedLog.PrimaryKey = this.Guid;
                    propertyUpdatedLog.TableName = "tbLanguage";
                }
                // The snapshot is released; the filled log stays on the object in
                // propertyUpdatedLog.
                _origianlLanguageInfo = null;
            }
        }
    }
}
