/*
 * Represents one entry in a tree of saved parameters: an algorithm Guid, a parameter type, a code,
 * a level and a parent Guid, with child entries held in Childs. BeginEdit copies the scalar fields
 * into a snapshot and CancelEdit restores them. EndEdit writes every field for an add or delete,
 * or only the changed fields for an edit, into the change log, and drops the log when nothing was
 * recorded. Childs has no part in the snapshot, the restore or the logging.
 */
using JALRERIX.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 收藏信息/参数集
    /// </summary>
    [Serializable]
    public class FavoritesInfo : EntityObjectBase
    {
        /// <summary>
        /// 参数子集
        /// </summary>
        public List<FavoritesInfo> Childs { get; set; } = new List<FavoritesInfo>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public FavoritesInfo()
        {
            // Strings start as "" because EndEdit calls GetType and ToString on them; a null
            // assigned later would throw there. Level starts at 0 and ParamType at
            // AlgorithmProperty.
            Guid = System.Guid.NewGuid().ToString();
            AlgorithmGuid = "";
            ParamType = CollectionParamType.AlgorithmProperty;
            Code = "";
            Level = 0;
            ParentGuid = "";
        }

        #region 属性

        /// <summary>
        /// 算法Guid
        /// </summary>
        [GridDisplay(DisplayName = AlgorithmGuid_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.Text)]
        public string AlgorithmGuid { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        [GridDisplay(DisplayName = ParamType_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.Text)]
        public CollectionParamType ParamType { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [GridDisplay(DisplayName = Code_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.Text)]
        public string Code { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        [GridDisplay(DisplayName = Level_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.Text)]
        public int Level { get; set; }

        /// <summary>
        /// 父节点Guid
        /// </summary>
        [GridDisplay(DisplayName = ParentGuid_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.Text)]
        public string ParentGuid { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 克隆对象的索引和唯一键
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone is shallow, so the copy and the source share one Childs list, and a
            // child added through either shows up in both. The edit flag, snapshot and log
            // reference are copied along, and only Guid is new.
            FavoritesInfo o = MemberwiseClone() as FavoritesInfo;
            o.Guid = System.Guid.NewGuid().ToString();
            return o;
        }

        /// <summary>
        /// Pre-edit copy of the scalar fields, present only between BeginEdit and EndEdit or
        /// CancelEdit.
        /// </summary>
        FavoritesInfo _origianlFavoritesInfo;

        /// <summary>
        /// Guards BeginEdit so that a nested call keeps the first snapshot and log.
        /// </summary>
        bool m_Editing;

        /// <summary>
        /// 标记编辑属性的开始 当不调用此方法编辑属性值时属性将不会有修改记录
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            //已进入编辑状态则不执行
            if (!m_Editing)
            {
                // The snapshot leaves Childs out, so changes to child entries are neither restored
                // nor logged.
                _origianlFavoritesInfo = new FavoritesInfo()
                {
                    Guid = Guid,
                    AlgorithmGuid = AlgorithmGuid,
                    ParamType = ParamType,
                    Code = Code,
                    Level = Level,
                    ParentGuid = ParentGuid,
                    OrderId = OrderId
                };
                m_Editing = true;
                // Unlike the other entities, this log gets no PrimaryKey here; EndEdit sets it,
                // and only when there are details to keep.
                propertyUpdatedLog = new LogSettingInfo() { OperationType = opertationType };
            }
        }

        /// <summary>
        /// 取消编辑模式 数据还原成编辑前的数据
        /// </summary>
        public override void CancelEdit()
        {
            if (m_Editing)
            {
                // Restores every field captured by BeginEdit, Guid and OrderId included.
                Guid = _origianlFavoritesInfo.Guid;
                AlgorithmGuid = _origianlFavoritesInfo.AlgorithmGuid;
                ParamType = _origianlFavoritesInfo.ParamType;
                Code = _origianlFavoritesInfo.Code;
                Level = _origianlFavoritesInfo.Level;
                ParentGuid = _origianlFavoritesInfo.ParentGuid;
                OrderId = _origianlFavoritesInfo.OrderId;
                // Clearing the flag, the snapshot and the log makes a later EndEdit a no-op.
                m_Editing = false;
                _origianlFavoritesInfo = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑模式
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing)
            {
                // Cleared before the null check, so even an early return ends the edit.
                m_Editing = false;
                //构造成对象不修改的情况
                if (propertyUpdatedLog == null) return;

                // An add or a delete logs all seven fields with an empty OldValue, unchanged ones
                // included. These details carry no LogGuid.
                if (propertyUpdatedLog.OperationType == OperationType.Add || propertyUpdatedLog.OperationType == OperationType.Delete)
                {
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "AlgorithmGuid", ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName), ColumnType = AlgorithmGuid.GetType().ToString(), NewValue = AlgorithmGuid.ToString(), OldValue = "" });
                    // The enum's ToString gives the member name, for example AlgorithmProperty for
                    // a default instance.
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "ParamType", ColumnAlias = LanguageHelper.GetValue(ParamType_DisplayName), ColumnType = ParamType.GetType().ToString(), NewValue = ParamType.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = Code.GetType().ToString(), NewValue = Code.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Level", ColumnAlias = LanguageHelper.GetValue(Level_DisplayName), ColumnType = Level.GetType().ToString(), NewValue = Level.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "ParentGuid", ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = ParentGuid.GetType().ToString(), NewValue = ParentGuid.ToString(), OldValue = "" });
                    propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = "" });
                }

                // An edit logs only fields that differ from the snapshot. For example, moving an
                // entry under a new parent, so that ParentGuid changes and Level goes from 0 to 1,
                // adds exactly two details.
                if (propertyUpdatedLog.OperationType == OperationType.Edit)
                {
                    if (_origianlFavoritesInfo.Guid != Guid)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Guid", ColumnAlias = LanguageHelper.GetValue(Guid_DisplayName), ColumnType = Guid.GetType().ToString(), NewValue = Guid.ToString(), OldValue = _origianlFavoritesInfo.Guid.ToString() });
                    if (_origianlFavoritesInfo.AlgorithmGuid != AlgorithmGuid)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "AlgorithmGuid", ColumnAlias = LanguageHelper.GetValue(AlgorithmGuid_DisplayName), ColumnType = AlgorithmGuid.GetType().ToString(), NewValue = AlgorithmGuid.ToString(), OldValue = _origianlFavoritesInfo.AlgorithmGuid.ToString() });
                    if (_origianlFavoritesInfo.ParamType != ParamType)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "ParamType", ColumnAlias = LanguageHelper.GetValue(ParamType_DisplayName), ColumnType = ParamType.GetType().ToString(), NewValue = ParamType.ToString(), OldValue = _origianlFavoritesInfo.ParamType.ToString() });
                    if (_origianlFavoritesInfo.Code != Code)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Code", ColumnAlias = LanguageHelper.GetValue(Code_DisplayName), ColumnType = Code.GetType().ToString(), NewValue = Code.ToString(), OldValue = _origianlFavoritesInfo.Code.ToString() });
                    if (_origianlFavoritesInfo.Level != Level)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "Level", ColumnAlias = LanguageHelper.GetValue(Level_DisplayName), ColumnType = Level.GetType().ToString(), NewValue = Level.ToString(), OldValue = _origianlFavoritesInfo.Level.ToString() });
                    if (_origianlFavoritesInfo.ParentGuid != ParentGuid)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "ParentGuid", ColumnAlias = LanguageHelper.GetValue(ParentGuid_DisplayName), ColumnType = ParentGuid.GetType().ToString(), NewValue = ParentGuid.ToString(), OldValue = _origianlFavoritesInfo.ParentGuid.ToString() });
                    if (_origianlFavoritesInfo.OrderId != OrderId)
                        propertyUpdatedLog.DetailList.Add(new LogSettingDetailInfo { ColumnName = "OrderId", ColumnAlias = LanguageHelper.GetValue(OrderId_DisplayName), ColumnType = OrderId.GetType().ToString(), NewValue = OrderId.ToString(), OldValue = _origianlFavoritesInfo.OrderId.ToString() });
                }

                //填充日志的扩展属性
                if (propertyUpdatedLog.DetailList.Count == 0)
                {
                    // With nothing recorded, the log is dropped so the caller sees no change.
                    propertyUpdatedLog = null;
                }
                else
                {
                    propertyUpdatedLog.BusinessName = LanguageHelper.GetValue(BusinessName_DisplayName);
                    propertyUpdatedLog.CreateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The key is taken from the Guid after the edit, since BeginEdit left it
                    // unset.
                    propertyUpdatedLog.PrimaryKey = Guid;
                    propertyUpdatedLog.TableName = "tbCollection";

                }

                // Only the snapshot is released; the completed log remains on propertyUpdatedLog.
                _origianlFavoritesInfo = null;
            }
        }

        #endregion

        #region 数据显示绑定
        /// <summary>
        /// The GridDisplay attributes use these keys, and LanguageHelper.GetValue turns them into
        /// localized labels for log columns and the business name.
        /// </summary>
        private const string AlgorithmGuid_DisplayName = "FavoritesInfo_AlgorithmGuid";
        private const string ParamType_DisplayName = "FavoritesInfo_ParamType";
        private const string Code_DisplayName = "FavoritesInfo_Code";
        private const string Level_DisplayName = "FavoritesInfo_Level";
        private const string ParentGuid_DisplayName = "FavoritesInfo_ParentGuid";
        private const string BusinessName_DisplayName = "FavoritesInfo_BusinessName";
        #endregion
    }
}
