// Stand-in for the Revit API (Autodesk.Revit.DB.XYZ), which only Revit itself provides: a point
// or vector in model space, with the arithmetic and vector operations the project calls.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ Zero { get; } = new XYZ(0, 0, 0);
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator -(XYZ a) => a * -1;
        public static XYZ operator *(XYZ a, double k) => new XYZ(a.X * k, a.Y * k, a.Z * k);
        public static XYZ operator /(XYZ a, double k) => new XYZ(a.X / k, a.Y / k, a.Z / k);

        public double DotProduct(XYZ v) => X * v.X + Y * v.Y + Z * v.Z;

        public XYZ CrossProduct(XYZ v) => new XYZ(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);

        public double GetLength() => Math.Sqrt(DotProduct(this));

        public double DistanceTo(XYZ p) => (this - p).GetLength();

        /// <summary>The unit vector; the zero vector stays zero.</summary>
        public XYZ Normalize()
        {
            double length = GetLength();
            return length == 0 ? Zero : this / length;
        }

        /// <summary>The angle to the other vector, from 0 to pi.</summary>
        public double AngleTo(XYZ v) => Math.Acos(Math.Max(-1, Math.Min(1, Normalize().DotProduct(v.Normalize()))));

        /// <summary>"(x, y, z)" to six decimals; -0 is written as 0.</summary>
        public override string ToString() => "(" + Text(X) + ", " + Text(Y) + ", " + Text(Z) + ")";

        private static string Text(double value) => (Math.Round(value, 6) + 0.0).ToString("F6", CultureInfo.InvariantCulture);
    }
}
