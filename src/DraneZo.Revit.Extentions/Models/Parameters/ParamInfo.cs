using Autodesk.Revit.DB;
using DraneZo.BimCore.Enums;

namespace DraneZo.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter as a list of parameters offers it: its GUID text, caption, origin, storage type
    /// and whether its value may be edited.
    /// </summary>
    public class ParamInfo
    {
        public ParamInfo()
        {
        }

        public ParamInfo(string uid, string name)
        {
            Uid = uid;
            Name = name;
        }

        public string Uid { get; set; }
        public string Name { get; set; }
        public ParameterSource Source { get; set; }
        public StorageType ParamStorageType { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
