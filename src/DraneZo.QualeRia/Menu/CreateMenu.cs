/*
 * Builds the add-in's Revit ribbon UI. Create makes two panels with the same component id and
 * display name. The first holds a drop-down main button, whose label and icon depend on the
 * current importer, with About and web help commands inside. The second gets three stacked push
 * buttons: open the importer, insert an AHU from file, and update an AHU. Labels come from the
 * localization string table, while importer-specific names and icons come from switches on
 * Core.Core.Importer.
 */
using Autodesk.Revit.UI;
using System;
using Ac.Revit.Menu;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;
using System.Drawing;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using Command = Ac.Revit.Menu.Command;

namespace DraneZo.QualeRia.Menu;
using Commands = DraneZo.QualeRia.Commands;

/// <summary>
/// Every member is static, and the importer-specific helpers switch on Core.Core.Importer.
/// </summary>
class CreateMenu
{
    /// <summary>
    /// StartUp.OnStartup sets this to true just before it calls Create.
    /// </summary>
    public static bool InitializedFromRevitStartUp = false;

    public static void Create(UIControlledApplication application)
    {
        // Assembly path and mainButton with commands.
        string assemblyPath = Assembly.GetExecutingAssembly().Location;
        var panel = new Panel(CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);
        var panel2 = new Panel(CurrentComponent.Component.Definition.Id, CurrentComponent.Component.DisplayName);

        // The drop-down also uses the component id as its id, and GetMainButtonName supplies its
        // label.
        var mainButton = new DropDownButton(CurrentComponent.Component.Definition.Id, GetMainButtonName());
        CurrentComponent.SetBitmapForMainButton(mainButton, false);

        panel.Items.Add(mainButton);

        // Drop Down commands.
        var aboutCommand = new Command(typeof(Commands.About).FullName, Ac.Mui.Localization.GetString("labelAboutCommand"), assemblyPath, typeof(Commands.About).FullName);
        var ehelpWebCommand = new Command(typeof(Commands.EHelpWeb).FullName, Ac.Mui.Localization.GetString("labelEHelpWebCommand"), assemblyPath, typeof(Commands.EHelpWeb).FullName);

        // Commands.
        // panel2.Items
        var openZalnevexCommandData = new PushButtonData(typeof(Commands.OpenZalnevexCommand).FullName, GetOpenImporterName(), assemblyPath, typeof(Commands.OpenZalnevexCommand).FullName);
        // Revit's PushButtonData takes the command type's full name both as the button name and as
        // the class to run from assemblyPath.
        var insertAhuFromFileCommandData = new PushButtonData(typeof(Commands.InsertAhuFromFileCommand).FullName, Ac.Mui.Localization.GetString("labelInsertAhuFromFileCommand"), assemblyPath, typeof(Commands.InsertAhuFromFileCommand).FullName);
        var updateAhuCommandData = new PushButtonData(typeof(Commands.UpdateAhuCommand).FullName, Ac.Mui.Localization.GetString("labelUpdateAhuCommand"), assemblyPath, typeof(Commands.UpdateAhuCommand).FullName);

        // PushButtonData.Image needs a WPF ImageSource. For an unmatched importer the bitmap is
        // null, so the image is null too.
        openZalnevexCommandData.Image = BitmapToImageSource(GetOpenImporterBitmap());
        insertAhuFromFileCommandData.Image = BitmapToImageSource(Properties.Resources.Insert_16x16);
        updateAhuCommandData.Image = BitmapToImageSource(Properties.Resources.Update_16x16);

        // Set images.
        aboutCommand.LargeImage = Properties.Resources.help_16x16;
        // Command.LargeImage takes the Bitmap as is, with no ImageSource conversion.
        ehelpWebCommand.LargeImage = Properties.Resources.help_16x16;

        mainButton.Items.Add(aboutCommand);
        mainButton.Items.Add(ehelpWebCommand);

        // Add panels..
        MenuCreator.Create(application, panel);
        // CreatedPanel is read only after MenuCreator.Create has run for panel2.
        MenuCreator.Create(application, panel2);

        // Revit stacks the three buttons in one column, in the order open, insert, update.
        panel2.CreatedPanel.AddStackedItems(openZalnevexCommandData, insertAhuFromFileCommandData, updateAhuCommandData);
    }


    /// <summary>
    /// Converts a GDI bitmap to the WPF ImageSource that PushButtonData.Image expects. A null
    /// bitmap gives null. The GDI handle made for the conversion is deleted afterwards.
    /// </summary>
    private static ImageSource BitmapToImageSource(Bitmap image)
    {
        if (image is null)
            return null;

        // GetHbitmap makes a new GDI bitmap that the caller must free, and the finally block frees
        // it even when the conversion throws.
        IntPtr hBitmap = image.GetHbitmap();
        try
        {
            // Int32Rect.Empty converts the whole bitmap rather than a cropped part.
            return Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }
        finally
        {
            DeleteObject(hBitmap);
        }
    }

    /// <summary>
    /// Releases the handle from GetHbitmap, which the garbage collector does not track.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);


    /// <summary>
    /// Label per importer: DalveRex shows "QC Ventilazione" rather than its enum name, and any
    /// other value gives an empty string.
    /// </summary>
    internal static string GetMainButtonName() => Core.Core.Importer switch
    {
        Core.ImporterType.Zalnevex => "Zalnevex",
        Core.ImporterType.DrateniaVentilation => "DrateniaVentilation",
        Core.ImporterType.DalveRex => "QC Ventilazione",
        _ => "",
    };
    
    /// <summary>
    /// The localized label is a format string. "Open {0}" with Zalnevex would give "Open
    /// Zalnevex".
    /// </summary>
    private static string GetOpenImporterName()
        => string.Format(Ac.Mui.Localization.GetString("labelOpenImporterCommand"), GetMainButtonName());



    /// <summary>
    /// Icon for the open-importer button; any unmatched value gives null.
    /// </summary>
    private static Bitmap GetOpenImporterBitmap() => Core.Core.Importer switch
    {
        Core.ImporterType.Zalnevex => Properties.Resources.Zalnevex_16x16,
        Core.ImporterType.DrateniaVentilation => Properties.Resources.DrateniaVentilation_16x16,
        Core.ImporterType.DalveRex => Properties.Resources.DalveRex_16x16,
        _ => null
    };


    /// <summary>
    /// Name with a space and version suffix: DalveRex gives "QC Ventilazione V5".
    /// </summary>
    internal static string GetImporterFullName() => Core.Core.Importer switch
    {
        Core.ImporterType.Zalnevex => "Zalnevex V5",
        Core.ImporterType.DrateniaVentilation => "DrateniaVentilation V5",
        Core.ImporterType.DalveRex => "QC Ventilazione V5",
        _ => ""
    };


    /// <summary>
    /// The same name without spaces: DalveRex gives "DalveRexV5".
    /// </summary>
    internal static string GetImporterRootName() => Core.Core.Importer switch
    {
        Core.ImporterType.Zalnevex => "ZalnevexV5",
        Core.ImporterType.DrateniaVentilation => "DrateniaVentilationV5",
        Core.ImporterType.DalveRex => "DalveRexV5",
        _ => ""
    };
}
