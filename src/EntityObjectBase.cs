/*
 * Abstract base for entities that raises change notifications, declares an abstract edit lifecycle
 * and cloning, and builds a property-change log. Subclasses call setLogDetail for each changed
 * property, which appends entries to propertyUpdatedLog according to its OperationType. They then
 * call setlogProperty, which either stamps table, key and time onto the log or discards it when it
 * has no entries. Both methods dereference propertyUpdatedLog without a null check, so it must be
 * assigned first. GetModification separately compares two same-typed instances by the string form
 * of their GridDisplay-marked properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using JALRERIX.Infrastructure;

namespace JALRERIX.Entity
{
    [Serializable]
    public abstract class EntityObjectBase : INotifyPropertyChanged, ICloneable, IPropertyData
    {
        /// <summary>
        /// Used as a GridDisplay DisplayName, which GetModification passes to LanguageHelper as the
        /// key for a column alias.
        /// </summary>
        protected const string OrderId_DisplayName = "OrderId_EntityObjectBase";

        protected const string Guid_DisplayName = "Guid_EntityObjectBase";

        public bool LoadExPropertyCompeleted = false;

        private int _orderId;

        protected LogSettingInfo propertyUpdatedLog;

        public abstract void BeginEdit(OperationType operationType);

        public abstract void CancelEdit();

        public abstract void EndEdit();

        public abstract object Clone() ;

        [GridDisplay(DisplayName = Guid_DisplayName, Order = 1, ColumnType = GridColumnType.Textlabel, Visible = true)]
        public string Guid { get; set; }

        [GridDisplay(DisplayName = OrderId_DisplayName, Order = 99998, ColumnType = GridColumnType.Textlabel, Visible = true)]
        public int OrderId 
        {
            get { return _orderId; }
            set 
            { 
                // Notification is raised on every assignment, even when the value is unchanged.
                _orderId = value;
                this.OnPropertyChanged("OrderId");
            } 
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #region property modification log

        /// <summary>
        /// 属性更新的日志
        /// </summary>
        public LogSettingInfo PropertyUpdatedLog
        {
            get {
                // A fresh empty LogSettingInfo is returned when no log exists but it is not
                // stored, so writes to it never reach propertyUpdatedLog.
                if (propertyUpdatedLog != null)
                {
                    return propertyUpdatedLog;
                }
                return new LogSettingInfo();
            }   
        }

        public void ClearPropertyUpdatedLog()
        {
            propertyUpdatedLog = null;
        }

        /// <summary>
        /// 获取对象更新属性
        /// </summary>
        public List<LogSettingDetailInfo> GetModification(EntityObjectBase compared)
        {
            // compared must be non-null and of exactly the same runtime type; a subclass instance
            // is rejected.
            if (this.GetType() != compared.GetType())
            {
                throw new Exception("Inconsistent object type");
            }

            List<LogSettingDetailInfo> list = new List<LogSettingDetailInfo>();

            // Uses the Equals override, so a reference-equal or value-equal object yields an empty
            // list.
            if (object.Equals(this, compared))
            {

                return list;
            }
            // Only properties carrying GridDisplayAttribute are compared, which here includes Guid
            // and OrderId.
            foreach (var property in (from o in this.GetType().GetProperties() where o.CustomAttributes.ToList().Exists(p => p.AttributeType == typeof( GridDisplayAttribute)) select o).Select(o => o))
            {
                if (property.Name == "DescriptionName") continue;
                // Convert.ToString turns null into an empty string, so null and "" count as equal.
                // Example: OrderId 3 here and 5 in compared gives OldValue "3", NewValue "5".
                string value1 = Convert.ToString(property.GetValue(this));
                string value2 = Convert.ToString(property.GetValue(compared));
                if (value1 != value2)
                {
                    var gridAttrubute = property.GetCustomAttribute(typeof(GridDisplayAttribute), true) as GridDisplayAttribute;

                    LogSettingDetailInfo logDetail = new LogSettingDetailInfo()
                    {
                        ColumnName = property.Name,
                        ColumnAlias = LanguageHelper.GetValue(gridAttrubute.DisplayName),
                        ColumnType = property.PropertyType.ToString(),
                        NewValue = value2,
                        OldValue = value1
                    };
                    list.Add(logDetail);
                }
            }

            return list;
        }

        private LogSettingDetailInfo createLogDetail(string propertyName, string alias, object oldValue, object newValue)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            LogSettingDetailInfo logDetail = new LogSettingDetailInfo
            {
                LogGuid = propertyUpdatedLog.Guid,
                ColumnName = propertyName,
                ColumnAlias = alias,
                ColumnType = newValue != null ? newValue.GetType().Name : "",
                OldValue = oldValue != null ? oldValue.ToString() : "",
                NewValue = newValue != null ? newValue.ToString() : ""
            };

            return logDetail;
        }

        /// <summary>
        /// set log detail by changed property
        /// </summary>
        protected void setLogDetail(string propertyName, string alias, object newValue, object oldValue)
        {
            if (propertyUpdatedLog.DetailList == null)
                propertyUpdatedLog.DetailList = new List<LogSettingDetailInfo>();
 

            // Add and Delete log every property passed in, whether or not it changed; any other
            // operation type logs nothing.
            if (propertyUpdatedLog.OperationType == OperationType.Add ||
                propertyUpdatedLog.OperationType == OperationType.Delete)
            {
                LogSettingDetailInfo logDetail = createLogDetail(propertyName, alias, oldValue, newValue);
                propertyUpdatedLog.DetailList.Add(logDetail);
            }
            else if (propertyUpdatedLog.OperationType == OperationType.Edit)
            {
                // object.Equals compares boxed values, so old 5 and new 5 produce no entry.
                if (!object.Equals(oldValue, newValue))
                {
                    LogSettingDetailInfo logDetail = createLogDetail(propertyName, alias, oldValue, newValue);
                    propertyUpdatedLog.DetailList.Add(logDetail);
                }
            }
        }

        /// <summary>
        /// set log property
        /// </summary>
        protected void setlogProperty(string tbName, string tbAlias)
        {
            // An edit with no recorded differences drops the whole log, so PropertyUpdatedLog then
            // reports an empty one.
            if (propertyUpdatedLog.DetailList.Count == 0)
            {
                //save detail count = 0 remove propertyUpdatedLog
                propertyUpdatedLog = null;
                return;
            }
            propertyUpdatedLog.BusinessName = tbAlias;
            // Local time, stored as text.
            propertyUpdatedLog.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The entity's Guid serves as the logged row's primary key.
            propertyUpdatedLog.PrimaryKey = this.Guid;
            propertyUpdatedLog.TableName = tbName;
        }
        #endregion

        public virtual bool AreEqual(object obj)
        {
            // Defaults to Equals; subclasses may override.
            return this.Equals(obj);
        }

        public virtual void SetValue(EntityObjectBase entity)
        {

        }
    }
}
