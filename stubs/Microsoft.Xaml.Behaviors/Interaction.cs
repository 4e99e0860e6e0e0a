// Stand-in for Microsoft.Xaml.Behaviors (not served by a registry here): the triggers that XAML
// attaches with i:Interaction.Triggers. An EventTrigger runs its actions whenever the event it
// names fires on the element it is attached to.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors.Media")]

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersCollectionProperty =
            DependencyProperty.RegisterAttached("TriggersCollection", typeof(TriggerCollection), typeof(Interaction));

        /// <summary>
        /// The triggers of an element, made on first use; XAML adds to this collection.
        /// </summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersCollectionProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersCollectionProperty, triggers);
            }
            return triggers;
        }
    }

    /// <summary>
    /// Attaches each trigger added to it to the collection's element.
    /// </summary>
    public class TriggerCollection : Collection<TriggerBase>
    {
        private readonly DependencyObject _associatedObject;

        internal TriggerCollection(DependencyObject associatedObject)
        {
            _associatedObject = associatedObject;
        }

        protected override void InsertItem(int index, TriggerBase item)
        {
            base.InsertItem(index, item);
            item.Attach(_associatedObject);
        }
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : DependencyObject
    {
        public Collection<TriggerAction> Actions { get; } = new Collection<TriggerAction>();

        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        protected abstract void OnAttached();

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                action.Invoke(parameter);
            }
        }
    }

    public class EventTrigger : TriggerBase
    {
        public string EventName { get; set; }

        /// <summary>
        /// Subscribes to the named event of the element; its arguments go to each action.
        /// </summary>
        protected override void OnAttached()
        {
            EventInfo eventInfo = AssociatedObject.GetType().GetEvent(EventName);
            if (eventInfo == null)
            {
                throw new ArgumentException("'" + AssociatedObject.GetType().Name + "' has no event '" + EventName + "'.");
            }
            MethodInfo onEvent = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(AssociatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, onEvent));
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            InvokeActions(eventArgs);
        }
    }

    public abstract class TriggerAction : DependencyObject
    {
        protected internal abstract void Invoke(object parameter);
    }
}
