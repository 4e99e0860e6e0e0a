// Stand-in for Ac.Revit.Menu of the maker's framework (not served by any registry), written from
// the project's calls: ribbon panels, drop-downs and commands described in code, put on Revit's
// ribbon by MenuCreator.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;

namespace Ac.Revit.Menu
{
    public abstract class Item
    {
        protected Item(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; }
        public Bitmap LargeImage { get; set; }
    }

    /// <summary>
    /// A button that starts the external command className of the assembly at assemblyPath.
    /// </summary>
    public class Command : Item
    {
        public Command(string name, string text, string assemblyPath, string className) : base(name, text)
        {
            AssemblyPath = assemblyPath;
            ClassName = className;
        }

        public string AssemblyPath { get; }
        public string ClassName { get; }
    }

    /// <summary>
    /// A drop-down holding commands.
    /// </summary>
    public class DropDownButton : Item
    {
        public DropDownButton(string name, string text) : base(name, text)
        {
        }

        public List<Command> Items { get; } = new List<Command>();
    }

    public class Panel
    {
        public Panel(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public List<Item> Items { get; } = new List<Item>();

        /// <summary>
        /// The ribbon panel made by MenuCreator.Create; null before.
        /// </summary>
        public RibbonPanel CreatedPanel { get; internal set; }
    }

    public static class MenuCreator
    {
        /// <summary>
        /// Creates the ribbon panel named after the panel and puts its items on it: a command
        /// becomes a push button, a drop-down a pull-down button holding its commands.
        /// </summary>
        public static void Create(UIControlledApplication application, Panel panel)
        {
            panel.CreatedPanel = application.CreateRibbonPanel(panel.Name);
            foreach (Item item in panel.Items)
            {
                if (item is DropDownButton dropDown)
                {
                    var pulldown = (PulldownButton)panel.CreatedPanel.AddItem(new PulldownButtonData(dropDown.Name, dropDown.Text) { LargeImage = ToImageSource(dropDown.LargeImage) });
                    foreach (Command command in dropDown.Items)
                    {
                        pulldown.AddPushButton(ToButtonData(command));
                    }
                }
                else if (item is Command command)
                {
                    panel.CreatedPanel.AddItem(ToButtonData(command));
                }
            }
        }

        private static PushButtonData ToButtonData(Command command)
        {
            return new PushButtonData(command.Name, command.Text, command.AssemblyPath, command.ClassName) { LargeImage = ToImageSource(command.LargeImage) };
        }

        private static ImageSource ToImageSource(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }
            var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        }
    }
}
