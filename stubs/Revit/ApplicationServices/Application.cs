// Stand-in for the Revit API (Autodesk.Revit.ApplicationServices.Application), which only Revit
// itself provides: the session, which makes family documents from templates and opens the shared
// parameter file.
// Family template and family file format (the stand-in's own, plain XML; Document.SaveAs writes a
// family in it, so a saved family serves as a template too):
//   <Family><Parameter Name="..." Spec="spec TypeId" Value="..." /></Family>
// One family parameter a line; the spec sets its storage type (see SpecTypeId), Value is optional.
using System.IO;
using System.Xml.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>The shared parameter file's path; null until one is set.</summary>
        public string SharedParametersFilename { get; set; }

        /// <summary>A new family document holding the template's parameters and a 3D view.</summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            XElement family = XDocument.Load(templateFileName).Root;
            var document = new Document(this);
            document.Edit(() =>
            {
                new View3D(document);
                foreach (XElement parameter in family.Elements("Parameter"))
                {
                    var definition = new InternalDefinition((string)parameter.Attribute("Name"), new ForgeTypeId((string)parameter.Attribute("Spec")));
                    XAttribute value = parameter.Attribute("Value");
                    document.FamilyManager.Add(definition, value == null ? null : SpecTypeId.GetStorageType(definition.Spec) == StorageType.Double ? (double)value : (object)value.Value);
                }
            });
            return document;
        }

        /// <summary>The shared parameter file; null when none is set or it does not exist.</summary>
        public DefinitionFile OpenSharedParameterFile() =>
            File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
    }
}
