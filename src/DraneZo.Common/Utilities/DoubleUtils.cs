using System;

namespace DraneZo.Utilities;

public static class DoubleUtils
{
    /// <summary>True when the value is within the tolerance of zero.</summary>
    public static bool IsZero(this double value, double tolerance = 1e-9)
    {
        return Math.Abs(value) < tolerance;
    }
}
