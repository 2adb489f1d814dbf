/*
 * Runs the edit cycle over every concrete EntityObjectBase subclass, which it finds by reflection.
 * Create builds a record, and Loaded fills it so each column differs from its default. The record
 * is then edited between BeginEdit and EndEdit or CancelEdit, and its PropertyUpdatedLog is
 * compared with what Columns and Values read back. LeftOut and EditLoggedOtherwise list, per type,
 * the columns a check skips, and Logged masks a UserInfo password the way the log is expected to.
 * The other test classes reuse these static helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JALRERIX.Entity;
using JALRERIX.Infrastructure;
using Xunit;

namespace JALRERIX.Entity.Tests
{
    public class EditTests
    {
        public static IEnumerable<object[]> RecordTypes()
        {
            // The theories are fed type names, and Create turns them back into instances. That
            // requires each type to live in the JALRERIX.Entity namespace and to have a public
            // parameterless constructor.
            return typeof(EntityObjectBase).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(EntityObjectBase)) && !t.IsAbstract)
                .OrderBy(t => t.Name)
                .Select(t => new object[] { t.Name });
        }

        internal static EntityObjectBase Create(string typeName)
        {
            return (EntityObjectBase)Activator.CreateInstance(typeof(EntityObjectBase).Assembly.GetType("JALRERIX.Entity." + typeName));
        }

        // The writable columns a grid shows and the log records.
        internal static List<PropertyInfo> Columns(EntityObjectBase record)
        {
            // A property counts as a column only if it has a public setter and carries
            // GridDisplayAttribute, so read-only derived values are excluded.
            return record.GetType().GetProperties()
                .Where(p => p.GetSetMethod() != null && p.GetCustomAttribute<GridDisplayAttribute>() != null)
                .ToList();
        }

        // Fields a class leaves out of its snapshot or its log by design.
        static readonly Dictionary<string, string[]> LeftOut = new Dictionary<string, string[]>
        {
            { "EquipmentSettingInfo", new[] { "Guid", "OrderId" } },
            { "UserProfileInfo", new[] { "OrderId" } },
            { "WorkstationInfo", new[] { "OrderId" } },
            { "RoiListToGroupInfo", new[] { "OrderId" } },
            { "AlgorithmUnitInfo", new[] { "Id" } },
        };

        // Edits logged in another form: EquipmentInfo compares the names' *_Language text, and a
        // LanguageInfo name fills the other blank names too.
        static readonly Dictionary<string, string[]> EditLoggedOtherwise = new Dictionary<string, string[]>
        {
            { "EquipmentInfo", new[] { "ProjectName", "EquipmentName", "EquipmentAddress", "ClientName", "Remarks" } },
            { "LanguageInfo", new[] { "CNName", "TWName", "ENName", "DEName" } },
        };

        static bool IsLeftOut(string typeName, string column, Dictionary<string, string[]> exceptions)
        {
            // True only when the type has an entry and that entry lists the column.
            return exceptions.ContainsKey(typeName) && exceptions[typeName].Contains(column);
        }

        // UserInfo logs its password masked.
        static string Logged(EntityObjectBase record, string column, object value)
        {
            return record is UserInfo && column == "Password" ? "******" : Convert.ToString(value);
        }

        // A value of the property's type that differs from the current one.
        internal static object Other(PropertyInfo property, object value)
        {
            Type type = property.PropertyType;
            // Each branch returns a value that differs from the current one: null or "" becomes
            // "x", false becomes true, 0 becomes 7. For an enum it is the first declared value not
            // equal to the current one. Any other column type throws, naming the property, so a
            // new column type fails the tests until it is handled here.
            if (type == typeof(string)) return value + "x";
            if (type == typeof(bool)) return !(bool)value;
            if (type == typeof(int)) return (int)value + 7;
            if (type == typeof(double)) return (double)value + 1.5;
            if (type == typeof(float)) return (float)value + 1.5f;
            if (type.IsEnum)
            {
                return Enum.GetValues(type).Cast<object>().First(v => !v.Equals(value));
            }
            throw new NotSupportedException(property.DeclaringType.Name + "." + property.Name + " " + type);
        }

        static void ChangeAll(EntityObjectBase record)
        {
            foreach (PropertyInfo p in Columns(record))
            {
                // Each column is read and then set from its own value, so a second call moves
                // every value again; the edit tests rely on that to differ from Loaded.
                p.SetValue(record, Other(p, p.GetValue(record)));
            }
        }

        // Every column given a value other than its default, as a loaded record has.
        internal static EntityObjectBase Loaded(string typeName)
        {
            EntityObjectBase record = Create(typeName);
            ChangeAll(record);
            return record;
        }

        internal static Dictionary<string, string> Values(EntityObjectBase record, params string[] except)
        {
            // Values are turned into strings with Convert.ToString so that snapshots of mixed
            // types compare with Assert.Equal. The except names are dropped from the snapshot.
            return Columns(record).Where(p => !except.Contains(p.Name))
                .ToDictionary(p => p.Name, p => Convert.ToString(p.GetValue(record)));
        }

        [Theory]
        [MemberData(nameof(RecordTypes))]
        public void CancelEditRestoresEveryColumn(string typeName)
        {
            EntityObjectBase record = Loaded(typeName);
            // Types without a LeftOut entry compare all of their columns.
            string[] leftOut = LeftOut.ContainsKey(typeName) ? LeftOut[typeName] : new string[0];
            Dictionary<string, string> before = Values(record, leftOut);

            record.BeginEdit(OperationType.Edit);
            ChangeAll(record);
            // CancelEdit must bring back the Loaded values and leave the log with no rows.
            record.CancelEdit();

            Assert.Equal(before, Values(record, leftOut));
            Assert.Empty(record.PropertyUpdatedLog.DetailList);
        }

        [Theory]
        [MemberData(nameof(RecordTypes))]
        public void EditLogsOnlyTheChangedColumnWithOldAndNewValues(string typeName)
        {
            List<string> wrong = new List<string>();
            foreach (PropertyInfo p in Columns(Create(typeName)))
            {
                // Columns that are left out or logged another way are skipped. Each remaining
                // column gets a fresh record, so its log holds only that one change.
                if (IsLeftOut(typeName, p.Name, LeftOut) || IsLeftOut(typeName, p.Name, EditLoggedOtherwise)) continue;
                EntityObjectBase record = Loaded(typeName);
                object old = p.GetValue(record);
                object changed = Other(p, old);
                record.BeginEdit(OperationType.Edit);
                p.SetValue(record, changed);
                record.EndEdit();

                LogSettingInfo log = record.PropertyUpdatedLog;
                string alias = LanguageHelper.GetValue(p.GetCustomAttribute<GridDisplayAttribute>().DisplayName);
                // Builds the expected row text, for example "Code (alias) a -> ax" for a string
                // column. The alias is the column's DisplayName resolved in the current language.
                string expected = p.Name + " (" + alias + ") " + Logged(record, p.Name, old) + " -> " + Logged(record, p.Name, changed);
                string rows = string.Join("; ", log.DetailList.Select(d => d.ColumnName + " (" + d.ColumnAlias + ") " + d.OldValue + " -> " + d.NewValue));
                if (rows != expected)
                    wrong.Add("expected " + expected + ", logged " + rows);
                else if (log.PrimaryKey != record.Guid || string.IsNullOrEmpty(log.TableName) || log.BusinessName.EndsWith("_BusinessName"))
                    wrong.Add(p.Name + ": log of " + log.TableName + " " + log.PrimaryKey + " " + log.BusinessName);
            }
            // Failures are collected and asserted once, so a single run reports every wrong column
            // of the type.
            Assert.Empty(wrong);

            EntityObjectBase unchanged = Loaded(typeName);
            unchanged.BeginEdit(OperationType.Edit);
            // An edit with no change must log no rows.
            unchanged.EndEdit();
            Assert.Empty(unchanged.PropertyUpdatedLog.DetailList);
        }

        [Theory]
        [MemberData(nameof(RecordTypes))]
        public void AddAndDeleteLogEveryColumn(string typeName)
        {
            foreach (OperationType operation in new[] { OperationType.Add, OperationType.Delete })
            {
                EntityObjectBase record = Loaded(typeName);
                record.BeginEdit(operation);
                record.EndEdit();

                LogSettingInfo log = record.PropertyUpdatedLog;
                // Add and Delete are expected to log every column except the LeftOut ones. Each
                // row carries the current value as NewValue, with the password masked.
                Dictionary<string, string> expected = Columns(record).Where(p => !IsLeftOut(typeName, p.Name, LeftOut))
                    .ToDictionary(p => p.Name, p => Logged(record, p.Name, p.GetValue(record)));
                Assert.Equal(expected, log.DetailList.ToDictionary(d => d.ColumnName, d => d.NewValue));
                Assert.Equal(record.Guid, log.PrimaryKey);
                Assert.NotEmpty(log.TableName);
            }
        }

        [Fact]
        public void NullTextIsLoggedAsEmpty()
        {
            // A null string column must be logged as empty, both as the new value on Add and as
            // the old value on Edit.
            CameraSettingInfo setting = new CameraSettingInfo { Name = null };
            setting.BeginEdit(OperationType.Add);
            setting.EndEdit();
            Assert.Equal("", setting.PropertyUpdatedLog.DetailList.Single(d => d.ColumnName == "Name").NewValue);

            setting.BeginEdit(OperationType.Edit);
            setting.Name = "Gain";
            setting.Value = null;
            setting.EndEdit();
            // Name goes from null to "Gain", and Value, set to null, is expected with an empty new
            // value.
            Assert.Equal(new[] { "Name  -> Gain", "Value  -> " }, setting.PropertyUpdatedLog.DetailList.Select(d => d.ColumnName + " " + d.OldValue + " -> " + d.NewValue));
        }

        [Fact]
        public void EquipmentEditComparesAndRestoresTheLanguageEntries()
        {
            LanguageInfo line = new LanguageInfo { CNName = "一号线" };
            // EquipmentInfo compares the text of the language record. Replacing it with a record
            // whose text differs logs one EquipmentName row carrying the two texts.
            EquipmentInfo equipment = new EquipmentInfo { EquipmentName_LanguageInfo = line };
            equipment.BeginEdit(OperationType.Edit);
            equipment.EndEdit();
            // An edit with no change logs nothing, even though a language record is set.
            Assert.Empty(equipment.PropertyUpdatedLog.DetailList);

            equipment.BeginEdit(OperationType.Edit);
            equipment.EquipmentName_LanguageInfo = new LanguageInfo { CNName = "二号线" };
            equipment.EndEdit();
            LogSettingDetailInfo row = Assert.Single(equipment.PropertyUpdatedLog.DetailList);
            Assert.Equal("EquipmentName 一号线 -> 二号线", row.ColumnName + " " + row.OldValue + " -> " + row.NewValue);

            equipment.BeginEdit(OperationType.Edit);
            equipment.EquipmentName_LanguageInfo = line;
            equipment.CancelEdit();
            // After CancelEdit the name text must be "二号线", the text from before BeginEdit, not
            // the text of the record assigned during the edit.
            Assert.Equal("二号线", equipment.EquipmentName_Language);
        }

        [Fact]
        public void SettingOrderIdRaisesPropertyChanged()
        {
            RoiInfo roi = new RoiInfo();
            List<string> changed = new List<string>();
            roi.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            roi.OrderId = 3;
            // Setting OrderId must raise PropertyChanged exactly once, with that property's name.
            Assert.Equal(new[] { "OrderId" }, changed);
        }
    }
}
