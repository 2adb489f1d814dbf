using System.Collections.Generic;
using JALRERIX.Entity;
using Xunit;

namespace JALRERIX.Entity.Tests
{
    /// <summary>
    /// Checks values that records compute from their other fields: DatabaseInfo's connection
    /// strings, scopes and network id, a physical unit's scale, the class names built from a
    /// command's execute class, a defect rule's condition text, whether a variant's value is
    /// disabled, and an algorithm unit's id text and linked Guids.
    /// </summary>
    public class DerivedValueTests
    {
        [Fact]
        public void DatabaseSettingsGiveConnectionStringsScopesAndNetworkId()
        {
            // With empty paths and no socket settings, the connection string and network id are
            // expected to be empty strings.
            DatabaseInfo database = new DatabaseInfo(ProjectType.None, "", 9000);
            Assert.Equal("", database.EquipmentConnectionString);
            Assert.Equal("", database.NetworkId);

            database.EquipmentPath = "equipment.db";
            database.WorkstationPath = "station.db";
            database.TaskPath = "task.db";
            // Each connection string is its path prefixed with "data source=", and GetSourceScope
            // maps each one back to the scope of the path it came from.
            Assert.Equal("data source=equipment.db", database.EquipmentConnectionString);
            Assert.Equal(SourceScope.Equipment, database.GetSourceScope(database.EquipmentConnectionString));
            Assert.Equal(SourceScope.Station, database.GetSourceScope(database.WorkstationConnectionString));
            Assert.Equal(SourceScope.Task, database.GetSourceScope(database.TaskConnectionString));

            database.ChangeSocketConfiguration("localhost", 9001);
            // The network id joins host and port with a hyphen: "localhost" and 9001 give
            // "localhost-9001".
            Assert.Equal("localhost-9001", database.NetworkId);
        }

        [Fact]
        public void RecordsDeriveTheirValuesFromTheirFields()
        {
            BusinessSettingInfo setting = new BusinessSettingInfo();
            Assert.Equal(1, setting.PhysicalUnitScale);
            setting.PhysicalUnits = PhysicalUnits.μm;
            // The default unit has a scale of 1, and μm is expected to give 1000.
            Assert.Equal(1000, setting.PhysicalUnitScale);

            CommandInfo command = new CommandInfo();
            Assert.Equal("", command.PropClassName);
            command.ExecuteClassName = "MoveAxis";
            // Each name is ExecuteClassName plus a fixed suffix, so "MoveAxis" gives
            // "MoveAxisParam". An empty ExecuteClassName gives empty names.
            Assert.Equal(new[] { "MoveAxisProperty", "MoveAxisParam", "MoveAxisResult", "MoveAxisAllowance", "MoveAxisUnit" },
                new[] { command.PropClassName, command.ParaClassName, command.ResultClassName, command.AllowanceClassName, command.UnitClassName });

            DefectDefineInfo rule = new DefectDefineInfo
            {
                DefectDefineDetailList = new List<DefectDefineDetailInfo>
                {
                    new DefectDefineDetailInfo { LogicalOperator = "", LeftParenthesis = "(", ComparativeField = "Width", RelationalOperator = ">", ComparativeValue = "5", RightParenthesis = ")" },
                    new DefectDefineDetailInfo { LogicalOperator = "AND", LeftParenthesis = "(", ComparativeField = "Area", RelationalOperator = "<", ComparativeValue = "2", RightParenthesis = ")" },
                }
            };
            // The expected text lists each row's parts in order, separated by spaces. The first
            // row's empty LogicalOperator still leaves blanks at the start. A rule with no details
            // gives "".
            Assert.Equal("  ( Width > 5 ) AND ( Area < 2 )", rule.Condition);
            Assert.Equal("", new DefectDefineInfo().Condition);

            VariantDefineInfo variant = new VariantDefineInfo { Code = "ExposureTime", IsPreinstall = true };
            // Both variants are preinstalled, but only ExposureTime is expected to have its value
            // disabled; MaxProcessNum is not.
            Assert.True(variant.IsValueDisabled);
            variant.Code = "MaxProcessNum";
            Assert.False(variant.IsValueDisabled);
        }

        [Fact]
        public void AlgorithmUnitKeepsItsLinkedGuidsInStep()
        {
            AlgorithmUnitInfo unit = new AlgorithmUnitInfo { Id = 7 };
            // AlgorithmId pads Id to three digits, so 7 becomes "007".
            Assert.Equal("007", unit.AlgorithmId);

            CameraInfo camera = new CameraInfo();
            PatternInfo pattern = new PatternInfo();
            CommandInfo command = new CommandInfo();
            FuncProcessInfo process = new FuncProcessInfo();
            unit.CameraInfo = camera;
            unit.PatternInfo = pattern;
            unit.CommandInfo = command;
            unit.FuncProcessInfo = process;
            // Assigning a linked record copies its Guid into the matching *Guid field. Setting it
            // back to null clears that field to "".
            Assert.Equal(new[] { camera.Guid, pattern.Guid, command.Guid, process.Guid },
                new[] { unit.CameraGuid, unit.PatternGuid, unit.CommandGuid, unit.FuncProcessGuid });

            unit.CameraInfo = null;
            unit.PatternInfo = null;
            unit.CommandInfo = null;
            unit.FuncProcessInfo = null;
            Assert.Equal(new[] { "", "", "", "" }, new[] { unit.CameraGuid, unit.PatternGuid, unit.CommandGuid, unit.FuncProcessGuid });
        }
    }
}
