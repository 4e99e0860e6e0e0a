/*
 * Builds list entries for three special items that are not real parameters, each tagged with a
 * fixed GUID string, and adds string extension checks that recognise a selected uid as one of
 * them. Display names come from translation lookups with English fallbacks.
 */
namespace DraneZo.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses
{
	using DraneZo.Revit.Extentions.Utilities;
	using DraneZo.BimCore.Models.Parameters;

	using Autodesk.Revit.DB;
	using DraneZo.BimCore.Enums;

public static class AdditionalCalculatedParamInfoUtils
{

	/// <summary>
	/// The constructors and the Is checks read these same fields, so each built entry matches its
	/// own check.
	/// </summary>
	public static string ByConfigParamGuid = "6D0E0173-3C21-4896-B996-9FB0F8EF743B";
	public static string CreateSharedParamGuid = "9F2B2CB6-2F4E-4915-B0DB-F47B31083911";
	public static string CalculatedSortMarkParamGuid = "954C61B0-1066-4FE2-89EE-4832D32C8857";
	
	public static ParamInfo ConstructByConfigurationParamInfo()
	{
		return new ParamInfo(
			                uid: ByConfigParamGuid,
			                name: TranslationUtilities.GetText("globalCaptionParameterByConfiguration", "<Select Predefined Configuration with Parameter>")
		                );
	}

	public static ParamInfo ConstructCreateSharedParamParamInfo()
	{
		return new ParamInfo(
			                uid: CreateSharedParamGuid,
			                name: TranslationUtilities.GetText("globalCaptionCreateNewSharedParameterItem","<Create New Shared Parameter>")
			                ); 
	}

	public static ParamInfo ConstructSortMarkNumberParameterData()
	{
		// Unlike the other two entries, this one also sets source, integer storage and read-only.
		return new ParamInfo
		       {
			       Uid           = CalculatedSortMarkParamGuid,
			       Name          = TranslationUtilities.GetText("globalCaptionSortMarkNumber","Sort Mark Number"),
			       Source        = ParameterSource.ByAuthor,
			       ParamStorageType = StorageType.Integer,
			       IsReadOnly    = true
		       };
	}

	/// <summary>
	/// String equality here is exact and case-sensitive, so a lowercase form of the GUID returns
	/// false, as does a null uid.
	/// </summary>
	public static bool IsByConfigParam(this string uid) => uid == ByConfigParamGuid;

	public static bool IsCreateSharedParamGuid(this string uid) => uid == CreateSharedParamGuid;

	public static bool IsCalculatedSortMarkParamGuid(this string uid) => uid == CalculatedSortMarkParamGuid;
}
}
