/*
 * Builds .rv5 archives for the tests in a fresh folder with a GUID name under the temp path, which
 * Dispose deletes together with everything in it. Write adds one numbered XML entry and one
 * minimal DXF entry per unit string. Unit1 and Unit2 compose those unit strings from Ahu, Air and
 * Pipe. These all go through Object, which writes an object's position, direction and property
 * block, and through P and Mm, which write one property with an optional unit tag.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace DraneZo.Tests.QualeRia
{
    /// <summary>
    /// Writes .rv5 files as the AHU selection program does: a zip of one XML per unit, in the layout
    /// AhuData reads, and a DXF drawing per unit, in a temporary folder removed by Dispose.
    /// </summary>
    internal sealed class AhuFile : IDisposable
    {
        /// <summary>
        /// The folder is created when the instance is built; the GUID keeps parallel instances
        /// apart.
        /// </summary>
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose() => Directory.Delete(Folder, true);

        public string Write(string fileName, params string[] units)
        {
            string path = Path.Combine(Folder, fileName);
            // Create mode needs a path that does not exist yet, so writing the same file name
            // twice in one folder fails unless the first file is deleted.
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < units.Length; i++)
                {
                    // Entries are numbered from 1: units[0] becomes unit1.xml with unit1.dxf, the
                    // DXF name the tests read back. Each unit's XML gets its own root element.
                    Entry(zip, "unit" + (i + 1) + ".xml", "<root>" + units[i] + "</root>");
                    // Every unit gets the same DXF: an empty ENTITIES section followed by EOF.
                    Entry(zip, "unit" + (i + 1) + ".dxf", "0\nSECTION\n2\nENTITIES\n0\nENDSEC\n0\nEOF\n");
                }
            }
            return path;
        }

        /// <summary>The first unit: two sections, a rectangular supply and a round exhaust connection, a supply and a drain pipe.</summary>
        public static string Unit1(int widthMm = 800, string sound = "45 50 55") =>
            Ahu("AHU-1", widthMm, sound)
            + Object("AhuSection", "S1", "0 0 0", "1 0 0", Mm("Width", 800), Mm("Height", 1200), Mm("Length", 1000), P("Weight", 150, "DUT_KILOGRAMS_MASS"))
            + Object("AhuSection", "S2", "1000 0 0", "1 0 0", Mm("Width", 800), Mm("Height", 1200), Mm("Length", 1000), P("Weight", 120, "DUT_KILOGRAMS_MASS"))
            + Air("con_supply", "2000 0 600", "1 0 0", 0, 500, 400, 3600, 50)
            + Air("con_exhaust", "0 0 600", "-1 0 0", 315, 315, 315, 3000, 40)
            + Pipe("Heating Supply", "Supply", "1500 400 300", 32, 0.5, 12)
            + Pipe("Condensate Drain", "Drain", "500 400 50", 40, 0.1, 0);

        /// <summary>The second unit: one section and an outdoor air connection.</summary>
        public static string Unit2() =>
            Ahu("AHU-2", 600, "40")
            + Object("AhuSection", "S1", "0 0 0", "1 0 0", Mm("Width", 600), Mm("Height", 700), Mm("Length", 900), P("Weight", 80, "DUT_KILOGRAMS_MASS"))
            + Air("con_outdoor", "0 0 350", "-1 0 0", 0, 400, 300, 1200, 30);

        /// <summary>
        /// The unit itself is an object of type AHU placed at the origin, with its summary
        /// properties and overall size.
        /// </summary>
        private static string Ahu(string name, int widthMm, string sound) =>
            Object("AHU", name, "0 0 0", "1 0 0", P("Type", "RIRS"), P("Name", "Rotor unit " + name), P("EnergyClass", "A+"),
                P("Weight", 350, "DUT_KILOGRAMS_MASS"), P("AhuSfp", "1.2"), P("ecodesign2016", "true"), P("ecodesign2018", "false"),
                P("SumCurrent", 8.5, "DUT_AMPERES"), P("ExhaustAirFlow", 3000, "DUT_CUBIC_METERS_PER_HOUR"), P("ExhaustPressure", 200, "DUT_PASCALS"),
                P("OfferNumber", "OF-17"), P("SoundGeneration_dB", sound), P("SumPower", 3.2, "DUT_KILOWATTS"),
                P("SupplyAirFlow", 3600, "DUT_CUBIC_METERS_PER_HOUR"), P("SupplyPressure", 250, "DUT_PASCALS"), P("Price", "1999.5"),
                Mm("Height", 1200), Mm("Length", 2000), Mm("Width", widthMm), Mm("SupportFrameHeight", 100));

        /// <summary>
        /// SystemType repeats the connection type, and every air connection gets the same sound
        /// text, "60 62".
        /// </summary>
        private static string Air(string type, string position, string direction, double diameter, double width, double height, double flow, double loss) =>
            Object("AirConnection", type, position, direction, P("SystemType", type), Mm("Diameter", diameter), Mm("Width", width), Mm("Height", height),
                P("AirFlow", flow, "DUT_CUBIC_METERS_PER_HOUR"), P("PressureLoss", loss, "DUT_PASCALS"), P("SoundGeneration_dB", "60 62"));

        /// <summary>
        /// Every pipe faces 0 1 0; the Direction property is the flow direction text, not a vector.
        /// </summary>
        private static string Pipe(string name, string direction, string position, double diameter, double flow, double loss) =>
            Object("PipeConnection", name, position, "0 1 0", P("Name", name), P("Direction", direction), Mm("Diameter", diameter),
                P("Flow", flow, "DUT_LITERS_PER_SECOND"), P("PressureLoss", loss, "DUT_KILOPASCALS"));

        /// <summary>
        /// Position and direction must each be three numbers separated by single spaces, or the
        /// indexing throws. They are written in X, Z, Y element order.
        /// </summary>
        private static string Object(string type, string name, string position, string direction, params string[] properties)
        {
            string[] p = position.Split(' '), d = direction.Split(' ');
            return "<ObjectType><ObjectType>" + type + "</ObjectType><Name>" + name + "</Name>"
                + $"<PositionX>{p[0]}</PositionX><PositionZ>{p[2]}</PositionZ><PositionY>{p[1]}</PositionY>"
                + $"<DirectionX>{d[0]}</DirectionX><DirectionZ>{d[2]}</DirectionZ><DirectionY>{d[1]}</DirectionY>"
                + "<AHUPropData>" + string.Concat(properties) + "</AHUPropData></ObjectType>";
        }

        private static string Mm(string name, double value) => P(name, value, "DUT_MILLIMETERS");

        /// <summary>
        /// For example, P("Width", 800, "DUT_MILLIMETERS") gives &lt;Width d="Width"
        /// u="DUT_MILLIMETERS"&gt;800&lt;/Width&gt;. The u attribute is left out when unit is null,
        /// and the invariant culture writes 1.2 with a dot on any locale.
        /// </summary>
        private static string P(string name, object value, string unit = null) =>
            "<" + name + " d=\"" + name + "\"" + (unit == null ? "" : " u=\"" + unit + "\"") + ">"
            + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) + "</" + name + ">";

        /// <summary>
        /// Disposing the stream closes the entry before the next CreateEntry, since a zip in Create
        /// mode allows only one open entry at a time.
        /// </summary>
        private static void Entry(ZipArchive zip, string name, string text)
        {
            using (Stream stream = zip.CreateEntry(name).Open())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
