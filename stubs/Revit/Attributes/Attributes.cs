// Stand-in for the Revit API (Autodesk.Revit.Attributes), which only Revit itself provides: how an
// external command or application asks Revit to handle transactions and regeneration.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual,
        ReadOnly
    }

    public enum RegenerationOption
    {
        Manual
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            Option = option;
        }

        public RegenerationOption Option { get; }
    }
}
