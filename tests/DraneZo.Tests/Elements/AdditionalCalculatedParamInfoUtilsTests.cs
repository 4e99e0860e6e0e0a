using Autodesk.Revit.DB;
using DraneZo.BimCore.Enums;
using DraneZo.BimCore.Models.Parameters;
using DraneZo.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using Xunit;

namespace DraneZo.Tests.Elements
{
    public class AdditionalCalculatedParamInfoUtilsTests
    {
        [Fact]
        public void PlaceholderEntriesCarryTheirGuidAndEnglishCaption()
        {
            ParamInfo byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            ParamInfo createShared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo();
            ParamInfo sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

            Assert.Equal(("6D0E0173-3C21-4896-B996-9FB0F8EF743B", "<Select Predefined Configuration with Parameter>"), (byConfig.Uid, byConfig.Name));
            Assert.Equal(("9F2B2CB6-2F4E-4915-B0DB-F47B31083911", "<Create New Shared Parameter>"), (createShared.Uid, createShared.Name));

            Assert.Equal(("954C61B0-1066-4FE2-89EE-4832D32C8857", "Sort Mark Number"), (sortMark.Uid, sortMark.Name));
            Assert.Equal((ParameterSource.ByAuthor, StorageType.Integer, true), (sortMark.Source, sortMark.ParamStorageType, sortMark.IsReadOnly));
        }

        [Fact]
        public void GuidsAreToldApartByExactTextOnly()
        {
            string sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData().Uid;

            Assert.True(sortMark.IsCalculatedSortMarkParamGuid());
            Assert.False(sortMark.IsByConfigParam());
            Assert.False(sortMark.IsCreateSharedParamGuid());
            Assert.True(AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo().Uid.IsByConfigParam());
            Assert.True(AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo().Uid.IsCreateSharedParamGuid());

            Assert.False(sortMark.ToLowerInvariant().IsCalculatedSortMarkParamGuid());
            Assert.False(("{" + sortMark + "}").IsCalculatedSortMarkParamGuid());
            Assert.False(((string)null).IsCalculatedSortMarkParamGuid());
        }
    }
}
