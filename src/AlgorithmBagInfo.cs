/*
 * Represents an algorithm bag header, with code, name and enabled flag, and carries a list of
 * detail records. It uses the same edit-and-log cycle as the detail record: BeginEdit snapshots
 * the scalar fields, CancelEdit restores them, and EndEdit writes log entries for table
 * tbAlgorithmBag, with m_Editing pairing the calls. Name also serves as the key of a LanguageInfo
 * record. Assigning Name_LanguageInfo writes that record's Guid into Name, and Name_Language reads
 * display text back from the record. The detail list is carried along but takes no part in
 * snapshots or logs.
 */
using System;
using System.Collections.Generic;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    public class AlgorithmBagInfo : EntityObjectBase
    {
        /// <summary>
        /// Strings start empty rather than null, because EndEdit calls GetType and ToString on
        /// them. AlgorithmBagDetailList is left null.
        /// </summary>
        public AlgorithmBagInfo()
        {
            this.Guid = System.Guid.NewGuid().ToString();
            this.Code = "";
            this.Name = "";
            this.IsEnabled = false;
        }

        /// <summary>
        /// Keys passed to LanguageHelper.GetValue for log aliases and to the grid attributes for
        /// headers. Name_DisplayName serves both the Name and Name_Language columns.
        /// </summary>
        const string Code_DisplayName = "AlgorithmBagInfo_Code";
        const string Name_DisplayName = "AlgorithmBagInfo_Name";
        const string IsEnabled_DisplayName = "AlgorithmBagInfo_IsEnabled";
        const string BusinessName_DisplayName = "AlgorithmBagInfo_BusinessName";
        
        ///<summary>
        ///算法包编码
        ///</summary>
        [GridDisplayAttribute(DisplayName =Code_DisplayName,Order=2,Visible=true,ColumnType=GridColumnType.String)]
        public string Code { get; set; }

        ///<summary>
        ///名称
        ///</summary>
        [GridDisplayAttribute(DisplayName =Name_DisplayName,Order=3,Visible=true,ColumnType=GridColumnType.String)]
        public string Name { get; set; }

        ///<summary>
        ///是否有效
        ///</summary>
        [GridDisplayAttribute(DisplayName =IsEnabled_DisplayName,Order=4,Visible=true,ColumnType=GridColumnType.String)]
        public bool IsEnabled { get; set; }

        ///<summary>
        ///名称
        ///</summary>
        [GridDisplayAttribute(DisplayName =Name_DisplayName,Order=5,Visible=true,ColumnType=GridColumnType.String)]
        public string Name_Language
        {
            // Read-only text for the grid. It returns an empty string when no LanguageInfo is
            // attached, and otherwise whatever GetName returns for the record. Name itself holds
            // only that record's Guid.
            get
            {
                if(this.Name_LanguageInfo==null)
                    return "";
                return this.Name_LanguageInfo.GetName();
            }
        }
        
        private LanguageInfo _name_LanguageInfo;
        public LanguageInfo Name_LanguageInfo {
            get
            {
                return _name_LanguageInfo;
            }
            // A non-null record overwrites Name with its Guid, so the log then records that key as
            // the name. Assigning null detaches the record, making Name_Language return an empty
            // string, but leaves Name as it was.
            set
            {
                _name_LanguageInfo = value;
                if(value!=null)
                {
                    this.Name=value.Guid;
                }
            }
        }

        /// <summary>
        /// BeginEdit does not copy this list, CancelEdit does not restore it and EndEdit does not
        /// log it. Clone hands the same list instance to the copy.
        /// </summary>
        public List<AlgorithmBagDetailInfo> AlgorithmBagDetailList { get; set; }
        
        
        /// <summary>
        /// The copy is shallow: the detail list, the LanguageInfo record and any edit state are
        /// shared with the source. Only the Guid is new, so the copy is treated as a separate
        /// record.
        /// </summary>
        public override object Clone()
        {
            AlgorithmBagInfo result = this.MemberwiseClone() as AlgorithmBagInfo;
            result.Guid = System.Guid.NewGuid().ToString();
            return result;
        }

        /// <summary>
        /// Snapshot taken by BeginEdit and read by CancelEdit and EndEdit. Both of them set it back
        /// to null.
        /// </summary>
        AlgorithmBagInfo _origianlAlgorithmBagInfo;
        /// <summary>
        /// Guards the BeginEdit, CancelEdit and EndEdit pairing. While it is true, further
        /// BeginEdit calls keep the first snapshot.
        /// </summary>
        bool m_Editing;
        public override void BeginEdit(OperationType opertationType)
        {
            if (!m_Editing)
            {
                // Only Guid, Code, Name, IsEnabled and OrderId are captured; the language record
                // and the detail list are not.
                _origianlAlgorithmBagInfo = new AlgorithmBagInfo() { Guid = this.Guid,Code=this.Code,Name=this.Name,IsEnabled=this.IsEnabled,OrderId=this.OrderId, };
                m_Editing = true;
                this.propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType,
                    PrimaryKey=this.Guid
                };
            }
        }

        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Name is restored as a plain string; the attached LanguageInfo record is left as
                // it is.
                this.Guid = _origianlAlgorithmBagInfo.Guid;
                this.Code = _origianlAlgorithmBagInfo.Code;
                this.Name = _origianlAlgorithmBagInfo.Name;
                this.IsEnabled = _origianlAlgorithmBagInfo.IsEnabled;
                this.OrderId = _origianlAlgorithmBagInfo.OrderId;
                m_Editing = false;
                _origianlAlgorithmBagInfo = null;
                this.propertyUpdatedLog = null;
            }
        }

        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Cleared first, so the edit ends even when no log is open.
                m_Editing = false;
                if (this.propertyUpdatedLog == null)
                    return;
                // Add and Delete record all five fields with an empty OldValue. IsEnabled is
                // written as "True" or "False" with ColumnType System.Boolean.
                if (this.propertyUpdatedLog.OperationType == OperationType.Add || this.propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = this.IsEnabled.GetType().ToString(), NewValue = this.IsEnabled.ToString(), OldValue = "" });
                    this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = "" });
                }
                // Edit logs only the fields that differ from the snapshot. Setting IsEnabled from
                // false to true adds one entry with OldValue "False" and NewValue "True".
                if (this.propertyUpdatedLog.OperationType == OperationType.Edit)
                {

                    if (_origianlAlgorithmBagInfo.Guid != this.Guid)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Guid", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Guid_DisplayName), ColumnType = this.Guid.GetType().ToString(), NewValue = this.Guid.ToString(), OldValue = _origianlAlgorithmBagInfo.Guid.ToString() });
                    if (_origianlAlgorithmBagInfo.Code != this.Code)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Code", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Code_DisplayName), ColumnType = this.Code.GetType().ToString(), NewValue = this.Code.ToString(), OldValue = _origianlAlgorithmBagInfo.Code.ToString() });
                    if (_origianlAlgorithmBagInfo.Name != this.Name)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "Name", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(Name_DisplayName), ColumnType = this.Name.GetType().ToString(), NewValue = this.Name.ToString(), OldValue = _origianlAlgorithmBagInfo.Name.ToString() });
                    if (_origianlAlgorithmBagInfo.IsEnabled != this.IsEnabled)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "IsEnabled", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(IsEnabled_DisplayName), ColumnType = this.IsEnabled.GetType().ToString(), NewValue = this.IsEnabled.ToString(), OldValue = _origianlAlgorithmBagInfo.IsEnabled.ToString() });
                    if (_origianlAlgorithmBagInfo.OrderId != this.OrderId)
                        this.propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { LogGuid = this.propertyUpdatedLog.Guid, ColumnName = "OrderId", ColumnAlias = JALRERIX.Infrastructure.LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = this.OrderId.GetType().ToString(), NewValue = this.OrderId.ToString(), OldValue = _origianlAlgorithmBagInfo.OrderId.ToString() });
                }
                // An edit that produced no entries leaves no log behind.
                if (this.propertyUpdatedLog.DetailList.Count == 0)
                    this.propertyUpdatedLog = null;
                else
                {
                    this.propertyUpdatedLog.BusinessName = JALRERIX.Infrastructure.LanguageHelper.GetValue(BusinessName_DisplayName);
                    // Local time as text to the second. PrimaryKey is set again to the current
                    // Guid, in case the edit changed it.
                    this.propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    this.propertyUpdatedLog.PrimaryKey = this.Guid;
                    this.propertyUpdatedLog.TableName = "tbAlgorithmBag";
                }
                // The snapshot is no longer needed once the comparison is done.
                _origianlAlgorithmBagInfo = null;
            }
        }
    }
}
