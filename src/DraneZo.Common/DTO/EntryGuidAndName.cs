/*
 * Holds an entry's Guid and Name; equality and hashing use only Guid, so two entries with
 * different names but the same Guid are equal.
 */
using System;

namespace DraneZo.Common.DTO;

public class EntryGuidAndName : IEquatable<EntryGuidAndName>
{
    //uuid
    public string Guid { get; set; }
    public string Name { get; set; }

    public override string ToString()
    {
        return Name + " - " + Guid;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as EntryGuidAndName);
    }

    public bool Equals(EntryGuidAndName other)
    {
        // Two entries whose Guid values are both null are also equal.
        return other != null && Guid == other.Guid;
    }

    public override int GetHashCode()
    {
        return Guid?.GetHashCode() ?? 0;
    }
}
