/*
 * Tests for the AHU add-in's insert dialog view model, the unit-type list built from a nullable
 * enum, the update of a placed unit and the licence refusal of a command. The constructor runs the
 * AhuSelection program with "--register" and the root name, and waits for it to exit, so the
 * registry key exists before each test body runs. Dispose deletes the temporary AHU folder, and
 * deletes the key only when it was absent before that program ran. RecordingImporter lets the
 * insert test read the exact argument list the view model would pass to the importer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneZo.QualeRia.Commands;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Service.ApplicationService;
using DraneZo.QualeRia.Service.ApplicationService.Zalnevex;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Starts;
using DraneZo.QualeRia.UI.Converter;
using DraneZo.QualeRia.UI.ViewModel;
using Microsoft.Win32;
using Xunit;

namespace DraneZo.Tests.QualeRia
{
    /// <summary>
    /// The commands and the importer they start. The importer stand-in is registered under the
    /// root name the add-in looks for, as its README says, and the key is removed afterwards when
    /// the test made it. No path taken here shows a message box.
    /// </summary>
    [Collection("AHU")]
    public class AhuCommandTests : IDisposable
    {
        private const string ImporterRootName = "ZalnevexV5";
        /// <summary>
        /// Field initializers run before the constructor body, so this reads the registry before
        /// the register process writes to it; it is what lets Dispose leave an existing
        /// registration alone.
        /// </summary>
        private readonly bool _importerWasRegistered = Registry.ClassesRoot.OpenSubKey(ImporterRootName) != null;
        private readonly AhuFile _files = new AhuFile();

        public AhuCommandTests()
        {
            // WaitForExit below holds the test until the program has exited, so the key is in
            // place before any registry lookup.
            Process register = Process.Start(new ProcessStartInfo(typeof(AhuSelection.Program).Assembly.Location, "--register " + ImporterRootName) { UseShellExecute = false });
            register.WaitForExit();
        }

        public void Dispose()
        {
            _files.Dispose();
            // Passing false makes DeleteSubKeyTree return quietly when the key is already gone
            // instead of throwing.
            if (!_importerWasRegistered)
                Registry.ClassesRoot.DeleteSubKeyTree(ImporterRootName, false);
        }

        /// <summary>
        /// Keeps the last argument array it was given and reports success, so nothing is launched
        /// and the test can compare the arguments exactly.
        /// </summary>
        private class RecordingImporter : IApplicationService
        {
            public object[] Parameters;

            public bool Start(bool waitForExit, params object[] parameters)
            {
                Parameters = parameters;
                return true;
            }
        }

        [Fact]
        public void OpenNeedsAProjectNameAndAUnitTypeThenClosesAndStartsTheImporterOnANewProject()
        {
            var importer = new RecordingImporter();
            var viewModel = new InsertAhuViewModel(importer) { UserName = "anna" };
            bool closed = false;
            viewModel.CloseRequest += () => closed = true;
            // One CanExecute reading per state: no name, name without a type, blank name with a
            // type, then name with a type; the expected row is false, false, false, true, so a
            // whitespace-only name counts as missing.
            var canOpen = new List<bool> { viewModel.OpenCommand.CanExecute(null) };

            viewModel.ProjectName = "Office \"B\"";
            canOpen.Add(viewModel.OpenCommand.CanExecute(null));
            viewModel.SelectedAhuType = rvAhuType.OPK;
            viewModel.ProjectName = " ";
            canOpen.Add(viewModel.OpenCommand.CanExecute(null));
            viewModel.ProjectName = "Office \"B\"";
            canOpen.Add(viewModel.OpenCommand.CanExecute(null));
            viewModel.OpenCommand.Execute(null);

            Assert.Equal(new[] { false, false, false, true }, canOpen);
            Assert.True(closed);
            // The quotes inside the project name are dropped ("Office \"B\"" becomes Office B),
            // each value is then wrapped in quotes, and the unit type goes in by its enum name.
            Assert.Equal(new object[] { "-rvcmd=\"new\"", "-rvvmclientname=\"anna\"", "-rvvmfilename=\"Office B\"", "-rvahutype=\"OPK\"" }, importer.Parameters);
        }

        [Fact]
        public void TheUnitTypeListOfANullableEnumHoldsTheEnumsMembers()
        {
            // A nullable enum type is passed and no service provider is given; the members must be
            // the underlying enum's values, in the order Enum.GetValues returns them.
            var members = (MultilangEnumerationExtension.EnumerationMember[])new MultilangEnumerationExtension(typeof(rvAhuType?)).ProvideValue(null);

            Assert.Equal(Enum.GetValues(typeof(rvAhuType)).Cast<object>(), members.Select(m => m.Value));
        }

        [Fact]
        public void UpdateAhuRunsTheImporterOnThePickedUnitsFileAndReloadsItsFamily()
        {
            // The family is first built from the 800 mm file, placed and selected, so UpdateAhu
            // has a picked instance whose source file it can read again.
            string path = _files.Write("unit.rv5", AhuFile.Unit1());
            var uiApp = new UIApplication(new Application(), new UIDocument(new Document()));
            Family family = ImporterFileDataService.Service.GetData(path).Single().LoadAhuFamily(uiApp, path);
            var symbol = (FamilySymbol)uiApp.ActiveUIDocument.Document.GetElement(family.GetFamilySymbolIds().Single());
            uiApp.ActiveUIDocument.PostRequestForElementTypePlacement(symbol);
            Element placed = new FilteredElementCollector(uiApp.ActiveUIDocument.Document).OfClass(typeof(FamilyInstance)).Single();
            uiApp.ActiveUIDocument.Selection.SetElementIds(new List<ElementId> { placed.Id });
            // The unit as the importer's update leaves the file: 1000 mm wide.
            File.Delete(path);
            // Write opens the zip in Create mode, which needs a free path, so the old file is
            // deleted first; the new archive differs only in the unit's width.
            _files.Write("unit.rv5", AhuFile.Unit1(widthMm: 1000));

            Result result = UpdateAhuMain.UpdateAhu(uiApp);

            Assert.Equal(Result.Succeeded, result);
            // The width comes back in feet: 1000 mm / 304.8 ≈ 3.2808, compared to nine decimals,
            // showing the symbol took the rewritten file's value.
            Assert.Equal(1000 / 304.8, symbol.LookupParameter("AHU Width").AsDouble(), 9);
        }

        [Fact]
        public void AnAhuCommandIsRefusedWithoutALicence()
        {
            var commandData = new ExternalCommandData { Application = new UIApplication(new Application(), new UIDocument(new Document())) };
            string message = "";

            // Past the licence check, the update would be cancelled here: no unit is picked.
            Result result = new UpdateAhuCommand().Execute(commandData, ref message, new ElementSet());

            // Failed, not Cancelled, tells the licence refusal apart from the cancel that the
            // missing selection would give.
            Assert.Equal(Result.Failed, result);
        }
    }
}
