// Stand-in for Ac.Products of the maker's framework (not served by any registry): the product
// definition that a product ships beside its assembly, written from the project's calls.
// Format: "<AssemblyName>.Package.xml" in the assembly's folder, read with XDocument:
//   <Package Id="..."><Component Id="..." DisplayName="..."><Parameter Name="..." Value="..." /></Component></Package>
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Ac.Products
{
    public class Definition
    {
        public string Id { get; internal set; }
    }

    public class Package
    {
        public Definition Definition { get; } = new Definition();
        public ComponentCollection Components { get; } = new ComponentCollection();

        /// <summary>
        /// The definition that the calling assembly ships beside it; null when the file is
        /// missing or is not a package definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Package Load()
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            string path = Path.Combine(Path.GetDirectoryName(assembly.Location), assembly.GetName().Name + ".Package.xml");
            try
            {
                XElement root = XDocument.Load(path).Root;
                if (root.Name != "Package" || string.IsNullOrEmpty((string)root.Attribute("Id")))
                    return null;

                var package = new Package();
                package.Definition.Id = (string)root.Attribute("Id");
                foreach (XElement element in root.Elements("Component"))
                {
                    var component = new Component { DisplayName = (string)element.Attribute("DisplayName") };
                    component.Definition.Id = (string)element.Attribute("Id");
                    foreach (XElement parameter in element.Elements("Parameter"))
                        component.Parameters.Values[(string)parameter.Attribute("Name")] = (string)parameter.Attribute("Value");
                    package.Components.Items.Add(component);
                }
                return package;
            }
            catch (System.Exception e) when (e is IOException || e is System.Xml.XmlException || e is System.ArgumentException)
            {
                return null;
            }
        }
    }

    public class ComponentCollection
    {
        internal List<Component> Items { get; } = new List<Component>();

        /// <summary>The component with that id, else null.</summary>
        public Component GetComponent(string id) => Items.FirstOrDefault(c => c.Definition.Id == id);
    }

    public class Component
    {
        public Definition Definition { get; } = new Definition();
        public string DisplayName { get; internal set; }
        public ParameterCollection Parameters { get; } = new ParameterCollection();
    }

    public class ParameterCollection
    {
        internal Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        /// <summary>The value of the named parameter, else null.</summary>
        public string GetValue(string name) => name != null && Values.TryGetValue(name, out string value) ? value : null;
    }
}
