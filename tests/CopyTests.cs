/*
 * Tests copying and comparing records, built on the EditTests helpers: Loaded gives a record with
 * every column moved off its default, and Values snapshots columns as text. Clone is checked for a
 * fresh Guid and equal columns, with four types expected to give their clone its own language
 * record. GetModification is checked for the column rows it reports, AreEqual for field-by-field
 * comparison, and SetValue for which fields it takes from a source record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JALRERIX.Entity;
using Xunit;

namespace JALRERIX.Entity.Tests
{
    // Clone, compare and copy values.
    public class CopyTests
    {
        // The records whose clone gets its own language record; the others share it by design.
        static readonly string[] CloneLanguageRecord = { "AlgorithmUnitInfo", "CameraInfo", "CommandInfo", "PatternInfo" };

        [Theory]
        [MemberData(nameof(EditTests.RecordTypes), MemberType = typeof(EditTests))]
        public void CloneHasANewGuidTheSameValuesAndItsOwnLanguageRecord(string typeName)
        {
            EntityObjectBase record = EditTests.Loaded(typeName);
            // Only the four listed types get the Name_LanguageInfo check. For every other type,
            // language stays null and the clone's columns other than Guid must match.
            PropertyInfo language = CloneLanguageRecord.Contains(typeName) ? record.GetType().GetProperty("Name_LanguageInfo") : null;
            if (language != null)
            {
                language.SetValue(record, new LanguageInfo { CNName = "名" });
            }

            EntityObjectBase clone = (EntityObjectBase)record.Clone();

            Assert.NotEqual(record.Guid, clone.Guid);
            if (language != null)
            {
                LanguageInfo cloned = (LanguageInfo)language.GetValue(clone);
                Assert.NotSame(language.GetValue(record), cloned);
                Assert.Equal("名", cloned.CNName);
                // The clone's Name must hold the Guid of its own language record, so Name differs
                // from the source's and is left out of the column comparison below.
                Assert.Equal(cloned.Guid, clone.GetType().GetProperty("Name").GetValue(clone));
                Assert.Equal(EditTests.Values(record, "Guid", "Name"), EditTests.Values(clone, "Guid", "Name"));
            }
            else
            {
                Assert.Equal(EditTests.Values(record, "Guid"), EditTests.Values(clone, "Guid"));
            }
        }

        [Fact]
        public void GetModificationListsTheChangedColumnsWithTheirAliases()
        {
            ModuleInfo module = new ModuleInfo { Name_LanguageInfo = new LanguageInfo { CNName = "模块" } };
            ModuleInfo edited = (ModuleInfo)module.Clone();
            // Clone gives a new Guid, so the source's Guid is set back before the two are
            // compared.
            edited.Guid = module.Guid;
            edited.Name_LanguageInfo = new LanguageInfo { CNName = "工具" };
            edited.Code = "M1";

            List<LogSettingDetailInfo> rows = module.GetModification(edited);

            // Rows are sorted by their text before comparing. Code started empty, so its old value
            // is blank. Swapping the language record changes both Name, which holds the record's
            // Guid, and Name_Language, which holds its text.
            Assert.Equal(
                new[] { "Code (编码)  -> M1", "Name (名称) " + module.Name + " -> " + edited.Name, "Name_Language (名称) 模块 -> 工具" },
                rows.Select(d => d.ColumnName + " (" + d.ColumnAlias + ") " + d.OldValue + " -> " + d.NewValue).OrderBy(r => r));
            Assert.Empty(module.GetModification(module));
            Assert.Throws<Exception>(() => module.GetModification(new CommandInfo()));
        }

        [Theory]
        [InlineData("AlgorithmParamInfo", "KeyName")]
        [InlineData("AlgorithmParamInfo", "PurposeType")]
        [InlineData("AlgorithmUnitInfo", "Description")]
        [InlineData("MaxIdInfo", "MaxId")]
        [InlineData("PatternInfo", "Name")]
        public void AreEqualComparesTheRecordsFields(string typeName, string column)
        {
            EntityObjectBase record = EditTests.Loaded(typeName);
            EntityObjectBase copy = EditTests.Create(typeName);
            foreach (PropertyInfo p in EditTests.Columns(record))
            {
                p.SetValue(copy, p.GetValue(record));
            }
            Assert.True(record.AreEqual(copy));

            PropertyInfo property = record.GetType().GetProperty(column);
            // Other returns a different value of the column's type, for example a string with "x"
            // appended, so exactly one field differs from the record.
            property.SetValue(copy, EditTests.Other(property, property.GetValue(copy)));
            Assert.False(record.AreEqual(copy));
        }

        [Theory]
        [InlineData("AlgorithmAllowanceInfo")]
        [InlineData("AlgorithmParamInfo", "OrderId")]
        [InlineData("AlgorithmPropertyInfo")]
        [InlineData("FuncSettingInfo")]
        [InlineData("FuncSettingDetailInfo", "FuncSettingGuid")]
        public void SetValueKeepsTheGuidAndTakesTheRest(string typeName, params string[] notCopied)
        {
            EntityObjectBase target = EditTests.Create(typeName);
            string guid = target.Guid;
            Dictionary<string, string> before = EditTests.Values(target);
            // The source is a UserInfo, a different type, and must leave every column as it was.
            target.SetValue(new UserInfo());
            Assert.Equal(before, EditTests.Values(target));

            EntityObjectBase source = EditTests.Loaded(typeName);
            target.SetValue(source);

            Assert.Equal(guid, target.Guid);
            // Guid and the case's notCopied names are kept out of the comparison, because they are
            // expected to keep the target's own values. For example, AlgorithmParamInfo keeps its
            // OrderId; every other column must equal the source's.
            string[] kept = notCopied.Concat(new[] { "Guid" }).ToArray();
            Assert.Equal(EditTests.Values(source, kept), EditTests.Values(target, kept));
        }
    }
}
