// Stand-in for the Revit API (Autodesk.Revit.UI), which only Revit itself provides: the ribbon an
// add-in builds at start-up, with the members the project calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// The application as Revit hands it to an add-in at start-up.
    /// </summary>
    public class UIControlledApplication
    {
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            return new RibbonPanel(panelName);
        }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            return itemData.CreateItem();
        }

        /// <summary>
        /// Three items stacked one above the other.
        /// </summary>
        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3)
        {
            return new List<RibbonItem> { AddItem(item1), AddItem(item2), AddItem(item3) };
        }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }

        internal abstract RibbonItem CreateItem();
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name, text)
        {
        }

        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }

    /// <summary>
    /// A button that starts the external command className of assemblyName.
    /// </summary>
    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }

        internal override RibbonItem CreateItem() => new PushButton(this);
    }

    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text)
        {
        }

        internal override RibbonItem CreateItem() => new PulldownButton(this);
    }

    public abstract class RibbonItem
    {
        protected RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
        }

        public string Name { get; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data)
        {
        }
    }

    /// <summary>
    /// A drop-down that holds push buttons.
    /// </summary>
    public class PulldownButton : RibbonItem
    {
        internal PulldownButton(PulldownButtonData data) : base(data)
        {
        }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            return new PushButton(buttonData);
        }
    }
}
