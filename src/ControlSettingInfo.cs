/*
 * Holds one control-setting record shown in a grid: its text columns, plus an edit cycle that
 * takes a snapshot of the values and records what changed. BeginEdit copies the current values
 * into a private snapshot and opens a change log carrying the operation type. CancelEdit writes
 * the snapshot back and drops both. EndEdit compares each current value with the snapshot through
 * setLogDetail, then calls setlogProperty. The expected order is BeginEdit, then either CancelEdit
 * or EndEdit; each of the three checks the editing flag first, so a second BeginEdit keeps the
 * first snapshot.
 */
using System;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 控件设置信息实体
    /// </summary>
    public class ControlSettingInfo : EntityObjectBase
    {
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public ControlSettingInfo()
        {
            // Each new record gets a fresh Guid string, and every text column except
            // CommondProperty starts as an empty string; CommondProperty is not assigned here, so
            // it starts null.
            Guid = System.Guid.NewGuid().ToString();
            PageName = "";
            Type = "";
            ControlName = "";
            MainProperty = "";
            OtherProperty = "";
            Remark = "";
        }
        #endregion

        #region 对象属性
        /// <summary>
        /// 界面名称
        /// </summary>
        [GridDisplay(DisplayName = PageName_DisplayName, Order = 1, Visible = true, ColumnType = GridColumnType.String)]
        public string PageName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [GridDisplay(DisplayName = Type_DisplayName, Order = 2, Visible = true, ColumnType = GridColumnType.String)]
        public string Type { get; set; }

        /// <summary>
        /// 绑定
        /// </summary>
        [GridDisplay(DisplayName = ControlName_DisplayName, Order = 3, Visible = true, ColumnType = GridColumnType.String)]
        public string ControlName { get; set; }

        /// <summary>
        /// 放大
        /// </summary>
        [GridDisplay(DisplayName = MainProperty_DisplayName, Order = 4, Visible = true, ColumnType = GridColumnType.String)]
        public string MainProperty { get; set; }

        /// <summary>
        /// 其它属性
        /// </summary>
        [GridDisplay(DisplayName = OtherProperty_DisplayName, Order = 5, Visible = true, ColumnType = GridColumnType.String)]
        public string OtherProperty { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [GridDisplay(DisplayName = Remark_DisplayName, Order = 6, Visible = true, ColumnType = GridColumnType.String)]
        public string Remark { get; set; }

        /// <summary>
        /// 常用属性
        /// </summary>
        [GridDisplay(DisplayName = CommondProperty_DisplayName, Order = 7, Visible = true, ColumnType = GridColumnType.String)]
        public string CommondProperty { get; set; } 
        #endregion

        #region Override
        /// <summary>
        /// 复制
        /// </summary>
        /// <returns>复制后的新对象</returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field; the copy leaves the source's edit and pending
            // log behind, and gets its own Guid so it cannot share the source's identity.
            var newInstance = MemberwiseClone() as ControlSettingInfo;
            newInstance.Guid = System.Guid.NewGuid().ToString();
            newInstance.m_Editing = false;
            newInstance.propertyUpdatedLog = null;
            return newInstance;
        }

        /// <summary>
        /// True between BeginEdit and the matching CancelEdit or EndEdit; all three methods test it
        /// so each acts only in the right state.
        /// </summary>
        private bool m_Editing = false;
        /// <summary>
        /// Snapshot of the values as they stood at BeginEdit; CancelEdit restores from it and
        /// EndEdit compares against it.
        /// </summary>
        private ControlSettingInfo _origianl = null;

        /// <summary>
        /// 开始编辑
        /// </summary>
        public override void BeginEdit(OperationType opertationType)
        {
            // A BeginEdit during an open edit is ignored, so the first snapshot and the first
            // operation type are kept for the whole edit.
            if (m_Editing == false)
            {
                // Guid and OrderId are copied as well, so a cancel restores them and EndEdit
                // compares them like the text columns.
                _origianl = new ControlSettingInfo
                {
                    Guid = Guid,
                    PageName = PageName,
                    Type = Type,
                    ControlName = ControlName,
                    MainProperty = MainProperty,
                    OtherProperty = OtherProperty,
                    Remark = Remark,
                    CommondProperty = CommondProperty,
                    OrderId = OrderId,
                };

                m_Editing = true;

                // A new log is made for each edit; EndEdit returns early without recording
                // anything if this log is null.
                propertyUpdatedLog = new LogSettingInfo
                {
                    OperationType = opertationType
                };
            }
        }

        /// <summary>
        /// 取消属性编辑
        /// </summary>
        public override void CancelEdit()
        {
            // Without an open edit there is no snapshot to restore from, so the call does nothing.
            if (m_Editing == true)
            {
                // Every field copied at BeginEdit is written back, Guid and OrderId included.
                Guid = _origianl.Guid;
                PageName = _origianl.PageName;
                Type = _origianl.Type;
                ControlName = _origianl.ControlName;
                MainProperty = _origianl.MainProperty;
                OtherProperty = _origianl.OtherProperty;
                Remark = _origianl.Remark;
                CommondProperty = _origianl.CommondProperty;
                OrderId = _origianl.OrderId;

                m_Editing = false;

                // Clearing both ends the edit; a following EndEdit sees editing off and does
                // nothing.
                _origianl = null;
                propertyUpdatedLog = null;
            }
        }

        /// <summary>
        /// 结束编辑
        /// </summary>
        public override void EndEdit()
        {
            if (m_Editing == true)
            {
                // The flag is cleared before any logging, so even the early return below leaves
                // the object out of edit mode.
                m_Editing = false;

                if (propertyUpdatedLog == null || _origianl == null)
                {
                    return;
                }

                // Each setLogDetail call passes the field name, its localized display text looked
                // up by resource key, the current value and the snapshot value, in that order.
                setLogDetail("Guid", LanguageHelper.GetValue(Guid_DisplayName), Guid, _origianl.Guid);
                setLogDetail("PageName", LanguageHelper.GetValue(PageName_DisplayName), PageName, _origianl.PageName);
                setLogDetail("Type", LanguageHelper.GetValue(Type_DisplayName), Type, _origianl.Type);
                setLogDetail("ControlName", LanguageHelper.GetValue(ControlName_DisplayName), ControlName, _origianl.ControlName);
                setLogDetail("MainProperty", LanguageHelper.GetValue(MainProperty_DisplayName), MainProperty, _origianl.MainProperty);
                setLogDetail("OtherProperty", LanguageHelper.GetValue(OtherProperty_DisplayName), OtherProperty, _origianl.OtherProperty);
                setLogDetail("Remark", LanguageHelper.GetValue(Remark_DisplayName), Remark, _origianl.Remark);
                setLogDetail("CommondProperty", LanguageHelper.GetValue(CommondProperty_DisplayName), CommondProperty, _origianl.CommondProperty);
                setLogDetail("OrderId", LanguageHelper.GetValue(OrderId_DisplayName), OrderId, _origianl.OrderId);
                // After all field details, the fixed name tbControlSetting and the localized
                // business name are passed to setlogProperty.
                setlogProperty("tbControlSetting", LanguageHelper.GetValue(BusinessName_DisplayName));
                // Only the snapshot is released here; propertyUpdatedLog is left as it is after
                // EndEdit.
                _origianl = null;
            }
        }
        #endregion

        #region 语言资源（LanguageResource）
        /// <summary>
        /// 界面名称 Display名称资源
        /// </summary>
        private const string PageName_DisplayName = "ControlSettingInfo_PageName";

        /// <summary>
        /// 类型 Display名称资源
        /// </summary>
        private const string Type_DisplayName = "ControlSettingInfo_Type";

        /// <summary>
        /// 绑定 Display名称资源
        /// </summary>
        private const string ControlName_DisplayName = "ControlSettingInfo_ControlName";


        /// <summary>
        /// 放大 Display名称资源
        /// </summary>
        private const string MainProperty_DisplayName = "ControlSettingInfo_MainProperty";


        /// <summary>
        /// 其它属性 Display名称资源
        /// </summary>
        private const string OtherProperty_DisplayName = "ControlSettingInfo_OtherProperty";

        /// <summary>
        ///  备注 Display名称资源
        /// </summary>
        private const string Remark_DisplayName = "ControlSettingInfo_Remark";


        /// <summary>
        ///常用属性 Display名称资源
        /// </summary>
        private const string CommondProperty_DisplayName = "ControlSettingInfo_CommondProperty";
        #endregion

        #region 业务名称资源（LanguageResource）
        /// <summary>
        /// 业务名称资源
        /// </summary>
        private const string BusinessName_DisplayName = "ControlSettingInfo_BusinessName";
        #endregion
    }
}
