using JALRERIX.Entity;
using Xunit;

namespace JALRERIX.Entity.Tests
{
    public class EditTests
    {
        [Fact]
        public void EndEditLogsTheChangedFieldsAndCancelEditRestoresThem()
        {
            UserInfo user = new UserInfo { Name = "operator", Level = UserLevel.Operator, Remark = "r" };

            user.BeginEdit(OperationType.Edit);
            user.Name = "engineer";
            user.EndEdit();

            LogSettingInfo log = user.PropertyUpdatedLog;
            Assert.Equal("tbUser", log.TableName);
            Assert.Equal(user.Guid, log.PrimaryKey);
            Assert.Equal("用户", log.BusinessName);
            LogSettingDetailInfo detail = Assert.Single(log.DetailList);
            Assert.Equal("Name", detail.ColumnName);
            Assert.Equal("用户名", detail.ColumnAlias);
            Assert.Equal("operator", detail.OldValue);
            Assert.Equal("engineer", detail.NewValue);

            user.BeginEdit(OperationType.Edit);
            user.Name = "x";
            user.Remark = "y";
            user.CancelEdit();
            Assert.Equal("engineer", user.Name);
            Assert.Equal("r", user.Remark);
        }
    }
}
