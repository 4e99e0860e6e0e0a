/*
 * Prepares shared-parameter storage: it creates an empty Unicode text file when none exists at the
 * path, and fetches a definition group by name, creating the group when it is absent.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.Creation;
using System.IO;
using System.Text;

#endregion Namespaces

namespace DraneZo.QualeRia.Utilities
{
    public static class SharedParameterUtils
    {
        public static void CreateNewSharedParametersFile(string sharedParametersFile)
        {
            // An existing file is never overwritten, so the definitions already in it are kept.
            if (File.Exists(sharedParametersFile) == false)
            {
                File.WriteAllText(sharedParametersFile, string.Empty, System.Text.Encoding.Unicode);
            }
        }

        public static DefinitionGroup GetOrCreateGroupDefinition(DefinitionFile informationFile, string groupName)
        {
            DefinitionGroup definitionGroup = informationFile.Groups.get_Item(groupName);
            if (definitionGroup == null)
            {
                // After creation the group is read back by name, so the returned value comes from
                // the same lookup as an existing group.
                informationFile.Groups.Create(groupName);
                definitionGroup = informationFile.Groups.get_Item(groupName);
            }
            return definitionGroup;
        }
    }
}
