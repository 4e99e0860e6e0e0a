/*
 * Tests that read generated .rv5 archives through ImporterFileDataService into AirHandlingUnit
 * objects and check the conversion from the file's units to Revit internal units. They then build
 * families from a unit, either loaded into a project or written into an open family document, and
 * share the geometry and connector checks in AssertBuilt. A last test checks that
 * ParameterUtilsAc.SetParameterValue accepts an int on both integer and number family parameters.
 * Dispose removes the temporary files, and removes the shared parameter folder under My Documents
 * only when it was absent at construction.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Model.Enums;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Utilities;
using Xunit;

namespace DraneZo.Tests.QualeRia
{
    /// <summary>
    /// An AHU file read into units, and a unit built into a family. The build writes the shared
    /// parameter file under the user's documents; a folder it made there is removed afterwards.
    /// </summary>
    [Collection("AHU")]
    public class AhuFamilyTests : IDisposable
    {
        /// <summary>
        /// Factors to internal units: lengths in feet (1 ft = 304.8 mm) and airflow in cubic feet
        /// per second, so 3600 m³/h × 35.3146667 / 3600 = 35.3146667. Litres per second scale by
        /// 0.0353146667, and pressures by 0.3048, as the pressure assertions expect.
        /// </summary>
        private const double Mm = 1 / 304.8, CubicMetresPerHour = 35.3146667 / 3600, LitresPerSecond = 0.0353146667, Pascal = 0.3048;
        private static readonly string SharedParameterFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ZalnevexV5");
        /// <summary>
        /// Read once per test instance, before any build can create the folder; Dispose uses it so
        /// an existing folder is kept.
        /// </summary>
        private readonly bool _sharedParameterFolderWasThere = Directory.Exists(SharedParameterFolder);
        private readonly AhuFile _files = new AhuFile();
        private readonly Application _application = new Application();

        public void Dispose()
        {
            _files.Dispose();
            if (!_sharedParameterFolderWasThere && Directory.Exists(SharedParameterFolder))
                Directory.Delete(SharedParameterFolder, true);
        }

        [Fact]
        public void GetDataMapsEveryUnitOfTheFileIntoInternalUnits()
        {
            // One archive with two units, so the test can check that every unit is returned in
            // file order.
            string path = _files.Write("two.rv5", AhuFile.Unit1(), AhuFile.Unit2());

            var units = ImporterFileDataService.Service.GetData(path);

            Assert.Equal(new[] { "AHU-1", "AHU-2" }, units.Select(u => u.Name));
            AirHandlingUnit unit = units[0];
            Assert.Equal((path, "unit1.dxf", "RIRS", "Rotor unit AHU-1", 1999.5), (unit.ZalnevexFilePath, unit.DxfFullName, unit.ProductType, unit.ProductName, unit.Price));
            // Sfp and the sound values stay text: "1.2" and "45 50 55" come back as written.
            Assert.Equal((true, false, "45 50 55", "1.2"), (unit.EcoDesign2016, unit.EcoDesign2018, unit.SoundGenerationString, unit.Sfp.Value));
            Assert.Equal(800 * Mm, unit.Width, 9);
            Assert.Equal(3600 * CubicMetresPerHour, unit.SupplyAirFlow.Value, 6);
            Assert.Equal(250 * Pascal, unit.SupplyPressure.Value, 9);
            // 3.2 kW becomes 3200 W divided by 0.3048² = 0.09290304, about 34444.6 in internal
            // units.
            Assert.Equal(3200 / (0.3048 * 0.3048), unit.SumPower.Value, 6);

            // Section S2 sits at 1000 mm in the file, so Position.X is 1000 × Mm ≈ 3.2808 ft.
            Assert.Equal(new[] { 1000 * Mm, 0, 0 }, new[] { unit.Sections[1].Position.X, unit.Sections[1].Position.Y, unit.Sections[1].Position.Z });
            // StringPosition keeps the file's millimetres, 1000 0 0, without conversion.
            Assert.Equal(new XYZ(1000, 0, 0).ToString(), unit.Sections[1].StringPosition.ToString());
            Assert.Equal(1200 * Mm, unit.Sections[0].Height, 9);

            Assert.Equal(new[] { AirConnectionType.con_supply, AirConnectionType.con_exhaust }, unit.AirConnections.Select(c => c.SystemType).ToArray());
            // The direction keeps the file's values as they are: the exhaust faces -1 0 0.
            Assert.Equal(new XYZ(-1, 0, 0).ToString(), unit.AirConnections[1].Direction.ToString());
            Assert.Equal(50 * Pascal, unit.AirConnections[0].PressureLoss.Value, 9);
            // The second unit has only an outdoor connection, which shows units do not share
            // connection lists.
            Assert.Equal(AirConnectionType.con_outdoor, units[1].AirConnections.Single().SystemType);

            PipeConnection supply = unit.PipeConnections[0], drain = unit.PipeConnections[1];
            // The "Supply" and "Drain" text of each pipe becomes a FlowDirection value; pipes keep
            // their file order.
            Assert.Equal(("Heating Supply", FlowDirection.Supply, FlowDirection.Drain), (supply.PipeName, supply.FlowDirection, drain.FlowDirection));
            Assert.Equal(0.5 * LitresPerSecond, supply.Flow.Value, 9);
            // The file gives 12 kPa, so this is 12000 Pa × 0.3048.
            Assert.Equal(12000 * Pascal, supply.PressureLoss.Value, 6);
            Assert.Equal(32 * Mm, supply.Diameter, 9);
        }

        [Fact]
        public void GetDataGivesNullForAFileThatIsNoAhuArchive()
        {
            string path = Path.Combine(_files.Folder, "broken.rv5");
            File.WriteAllText(path, "not a zip");

            // A file that is not a zip gives null rather than an exception.
            Assert.Null(ImporterFileDataService.Service.GetData(path));
        }

        [Fact]
        public void LoadAhuFamilyBuildsTheUnitsFamilyAndLoadsItIntoTheProject()
        {
            string path = _files.Write("one.rv5", AhuFile.Unit1());
            var project = new Document();
            var uiApp = new UIApplication(_application, new UIDocument(project));

            // The first unit of the file; its Name, AHU-1, becomes the family name.
            Family family = ImporterFileDataService.Service.GetData(path)[0].LoadAhuFamily(uiApp, path);

            Assert.Equal("AHU-1", family.Name);
            var symbol = (FamilySymbol)project.GetElement(family.GetFamilySymbolIds().Single());
            Assert.Equal(path, symbol.LookupParameter("ZalneVex File Path").AsString());
            Assert.Equal(("A+", "OF-17"), (symbol.LookupParameter("Energy Class").AsString(), symbol.LookupParameter("Offer Number").AsString()));
            Assert.Equal(800 * Mm, symbol.LookupParameter("AHU Width").AsDouble(), 9);
            Assert.Equal(3600 * CubicMetresPerHour, symbol.LookupParameter("Actual Supply Air Flow").AsDouble(), 6);
            // The "true" read from ecodesign2016 is stored as the number 1.
            Assert.Equal(1, symbol.LookupParameter("Ecodesign 2016").AsDouble());
            Assert.Equal(0.5 * LitresPerSecond, symbol.LookupParameter("Heating Supply Flow").AsDouble(), 9);
            // The drain diameter is taken from the second pipe: 40 mm.
            Assert.Equal(40 * Mm, symbol.LookupParameter("Condensate Drain Diameter").AsDouble(), 9);

            // EditFamily opens the loaded family's document, so the same checks can run on what
            // was loaded.
            Document familyDoc = project.EditFamily(family);
            AssertBuilt(familyDoc);
            // The unit's DXF is imported into the family under its archive entry name.
            Assert.Equal("unit1.dxf", new FilteredElementCollector(familyDoc).OfClass(typeof(ImportInstance)).Single().Name);
            // Only the .rv5 file remains in the folder, so the build leaves no extracted DXF or
            // other files beside it.
            Assert.Equal(new[] { "one.rv5" }, Directory.GetFiles(_files.Folder).Select(Path.GetFileName));
        }

        [Fact]
        public void LoadAhuFamilyGivesNullAndLoadsNothingWhenTheBuildFails()
        {
            // Two spaces leave an empty sound value, so the unit has no sound list to write.
            string path = _files.Write("bad.rv5", AhuFile.Unit1(sound: "45  50"));
            var project = new Document();

            Family family = ImporterFileDataService.Service.GetData(path)[0].LoadAhuFamily(new UIApplication(_application, new UIDocument(project)), path);

            Assert.Null(family);
            // The collector over the whole project is empty: a failed build loads nothing.
            Assert.Empty(new FilteredElementCollector(project));
        }

        [Fact]
        public void LoadAhuFamilyOnTemplateBuildsIntoTheOpenFamilyDocument()
        {
            string path = _files.Write("one.rv5", AhuFile.Unit1());
            // The template is expected next to the test's add-in assembly, in its Libraries
            // folder.
            string template = Path.Combine(Path.GetDirectoryName(typeof(AirHandlingUnit).Assembly.Location), "Libraries", "AirHandlingUnit.rft");
            Document familyDoc = _application.NewFamilyDocument(template);

            ImporterFileDataService.Service.GetData(path)[0].LoadAhuFamilyOnTemplate(new UIApplication(_application, new UIDocument(familyDoc)), path);

            AssertBuilt(familyDoc);
            // The document is no longer modifiable afterwards, so the build does not leave a
            // transaction open.
            Assert.False(familyDoc.IsModifiable);
            Assert.NotNull(familyDoc.FamilyManager.get_Parameter("Heating Supply Pressure Drop"));
        }

        [Fact]
        public void AnIntIsSetAsItIsOnAnIntegerFamilyParameterAndWidenedOnANumberOne()
        {
            string template = Path.Combine(_files.Folder, "counts.rft");
            // A minimal family template with one integer parameter and one number parameter.
            File.WriteAllText(template, "<Family><Parameter Name=\"Count\" Spec=\"autodesk.spec:spec.int64\" /><Parameter Name=\"Ratio\" Spec=\"autodesk.spec.aec:number\" /></Family>");
            Document familyDoc = _application.NewFamilyDocument(template);

            // Changes to family parameters have to happen inside an open transaction.
            using (var transaction = new Transaction(familyDoc, "set"))
            {
                transaction.Start();
                // The boxed int 3 goes onto the integer parameter as it is, and onto the number
                // parameter widened to a double; both calls must report success.
                Assert.True(ParameterUtilsAc.SetParameterValue(familyDoc.FamilyManager, "Count", (object)3));
                Assert.True(ParameterUtilsAc.SetParameterValue(familyDoc.FamilyManager, "Ratio", (object)3));
                transaction.Commit();
            }
        }

        /// <summary>A solid per section, a thin one per connection, and the connectors with their sizes and flows.</summary>
        private static void AssertBuilt(Document familyDoc)
        {
            // Unit1 has two sections and four connections (two air, two pipe), so 2 + 4 = 6
            // extrusions.
            var extrusions = new FilteredElementCollector(familyDoc).OfClass(typeof(Extrusion)).Cast<Extrusion>().ToList();
            Assert.Equal(6, extrusions.Count);
            var options = new Options();
            // The first extrusion is section S1: 0.8 × 1.2 × 1.0 m = 0.96 m³, divided by 0.3048³ ≈
            // 33.90 cubic feet.
            Assert.Equal(0.8 * 1.2 * 1.0 / (0.3048 * 0.3048 * 0.3048), ((Solid)extrusions[0].get_Geometry(options).Single()).Volume, 6);

            var connectors = new FilteredElementCollector(familyDoc).OfClass(typeof(ConnectorElement)).Cast<ConnectorElement>().ToList();
            // The supply, given diameter 0 with 500 × 400 mm, becomes rectangular; the exhaust,
            // given 315 mm, and both pipes become round.
            Assert.Equal(new[] { ConnectorProfileType.Rectangular, ConnectorProfileType.Round, ConnectorProfileType.Round, ConnectorProfileType.Round }, connectors.Select(c => c.Shape).ToArray());
            Assert.Equal(new[] { "Supply Air", "Exhaust Air", "Heating Supply", "Condensate Drain" }, connectors.Select(c => c.get_Parameter(BuiltInParameter.RBS_CONNECTOR_DESCRIPTION).AsString()));
            Assert.Equal(500 * Mm, connectors[0].get_Parameter(BuiltInParameter.CONNECTOR_WIDTH).AsDouble(), 9);
            Assert.Equal(400 * Mm, connectors[0].get_Parameter(BuiltInParameter.CONNECTOR_HEIGHT).AsDouble(), 9);
            Assert.Equal(315 * Mm, connectors[1].get_Parameter(BuiltInParameter.CONNECTOR_DIAMETER).AsDouble(), 9);
            // The supply connector carries the unit's 3600 m³/h, in the same internal units as the
            // AHU's own flow.
            Assert.Equal(3600 * CubicMetresPerHour, connectors[0].get_Parameter((BuiltInParameter)(-1013405)).AsDouble(), 6);
            Assert.Equal(32 * Mm, connectors[2].get_Parameter(BuiltInParameter.CONNECTOR_DIAMETER).AsDouble(), 9);

            // Pipe connectors: flow direction (in, out), loss method and flow configuration.
            Assert.Equal(new[] { (int)FlowDirectionType.In, (int)FlowDirectionType.Out }, connectors.Skip(2).Select(c => c.get_Parameter((BuiltInParameter)(-1140248)).AsInteger()));
            Assert.Equal(new[] { 4, 0 }, connectors.Skip(2).Select(c => c.get_Parameter((BuiltInParameter)(-1140230)).AsInteger()));
            Assert.Equal(new[] { 0, 1 }, connectors.Skip(2).Select(c => c.get_Parameter((BuiltInParameter)(-1140223)).AsInteger()));
            // The heating supply's 12 kPa loss reaches its connector, scaled as in GetData.
            Assert.Equal(12000 * Pascal, connectors[2].get_Parameter((BuiltInParameter)(-1140213)).AsDouble(), 6);
        }
    }
}
