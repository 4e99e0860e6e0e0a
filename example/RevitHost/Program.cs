// The example: it does Revit's part for the add-in and no more. It reads the add-in's manifest,
// loads the assembly the manifest names and either calls the application's OnStartup, as Revit
// does at start-up, or, given a command's full class name, runs that command as Revit does when its
// button is pressed: on a new project document or, with --family <template>, on a new family
// document made from that template.
//   RevitHost <manifest.addin> [<command class> [--family <template>]]
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("RevitHost <manifest.addin> [<command class> [--family <template>]]");
                return 2;
            }

            XElement addIn = XDocument.Load(args[0]).Root.Element("AddIn");
            string folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Element("Assembly")));

            if (args.Length == 1)
            {
                var application = (IExternalApplication)Activator.CreateInstance(assembly.GetType((string)addIn.Element("FullClassName"), true), true);
                Console.WriteLine("OnStartup: " + application.OnStartup(new UIControlledApplication()));
                return 0;
            }

            // The full class name, as the ribbon button holds it.
            Type commandType = assembly.GetType(args[1], true);
            var revit = new Application();
            Document document = args.Length > 3 && args[2] == "--family" ? revit.NewFamilyDocument(args[3]) : new Document();
            var commandData = new ExternalCommandData { Application = new UIApplication(revit, new UIDocument(document)) };

            var command = (IExternalCommand)Activator.CreateInstance(commandType);
            string message = "";
            Result result = command.Execute(commandData, ref message, new ElementSet());
            Console.WriteLine(commandType.Name + ": " + result + (message.Length > 0 ? " (" + message + ")" : ""));
            return result == Result.Succeeded ? 0 : 1;
        }
    }
}
