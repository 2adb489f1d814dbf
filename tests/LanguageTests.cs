/*
 * Checks that LanguageHelper and LanguageInfo names follow the process-wide current language, with
 * CN, the enum's default, as the one the tests return to. SetName fills the other blank languages,
 * while GetName and the *_Language properties read the current language's text. The audit log's
 * aliases are expected to come from the CN table.
 */
using JALRERIX.Entity;
using JALRERIX.Infrastructure;
using Xunit;

// LanguageHelper.Language is process-wide, so tests must not switch it under one another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALRERIX.Entity.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void GetValueAndNamesFollowTheCurrentLanguage()
        {
            LanguageInfo name = new LanguageInfo();
            name.SetName("相机");
            name.ENName = "Camera";
            CameraInfo camera = new CameraInfo { Name_LanguageInfo = name };
            FuncProcessInfo func = new FuncProcessInfo { Language_FuncName = new LanguageInfo { CNName = "标定", TWName = "標定", ENName = "Calibrate" } };
            try
            {
                Assert.Equal("用户名", LanguageHelper.GetValue("UserInfo_Name"));
                // SetName with CN current fills the blank TW name with the same text.
                Assert.Equal("相机", name.TWName);
                Assert.Equal(name.Guid, camera.Name);
                Assert.Equal("相机", camera.Name_Language);
                Assert.Equal("标定", func.Description_FuncName);

                LanguageHelper.Language = Language.TW;
                Assert.Equal("標定", func.Description_FuncName);

                LanguageHelper.Language = Language.EN;
                // The EN table is expected to lack this key, so GetValue returns the key itself.
                Assert.Equal("UserInfo_Name", LanguageHelper.GetValue("UserInfo_Name"));
                Assert.Equal("Camera", name.GetName());
                Assert.Equal("Camera", camera.Name_Language);
                Assert.Equal("Calibrate", func.Description_FuncName);
                name.SetName("Cam");
                Assert.Equal("Cam", name.ENName);
                // With EN current, SetName changes only ENName and leaves the CN name as it was.
                Assert.Equal("相机", name.CNName);
            }
            finally
            {
                // Restores CN even when an assert fails, so later tests read CN text.
                LanguageHelper.Language = Language.CN;
            }
            Assert.Equal("用户名", LanguageHelper.GetValue("UserInfo_Name"));
        }

        [Fact]
        public void TheAuditLogCarriesTheCurrentLanguagesText()
        {
            UserInfo user = new UserInfo { Name = "operator" };
            user.BeginEdit(OperationType.Edit);
            user.Name = "engineer";
            user.EndEdit();

            Assert.Equal("用户", user.PropertyUpdatedLog.BusinessName);
            Assert.Equal("用户名", Assert.Single(user.PropertyUpdatedLog.DetailList).ColumnAlias);
        }

        [Fact]
        public void EditKeepsABlankNameBlank()
        {
            LanguageInfo name = new LanguageInfo { TWName = "相機" };
            // CNName is blanked after construction and must stay blank through an edit with no
            // change and through CancelEdit. The other three names keep the TW text, which the
            // initializer set.
            name.CNName = "";

            name.BeginEdit(OperationType.Edit);
            name.EndEdit();
            Assert.Empty(name.PropertyUpdatedLog.DetailList);

            name.BeginEdit(OperationType.Edit);
            name.ENName = "Camera";
            name.CancelEdit();
            Assert.Equal(new[] { "", "相機", "相機", "相機" }, new[] { name.CNName, name.TWName, name.ENName, name.DEName });
        }
    }
}
