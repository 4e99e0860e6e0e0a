// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: the geometry
// of an element (GeometryElement), its solids and their planar faces, with real math.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ViewDetailLevel
    {
        Undefined,
        Coarse,
        Medium,
        Fine
    }

    public class Options
    {
        /// <summary>Faces carry a Reference only when this is true.</summary>
        public bool ComputeReferences { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
    }

    public abstract class GeometryObject
    {
    }

    public class GeometryElement : IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> _objects;

        internal GeometryElement(params GeometryObject[] objects)
        {
            _objects = objects.ToList();
        }

        public IEnumerator<GeometryObject> GetEnumerator() => _objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Geometry placed as an instance of other geometry, such as an imported drawing.</summary>
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement _geometry;

        internal GeometryInstance(GeometryElement geometry)
        {
            _geometry = geometry;
        }

        /// <summary>The geometry in the model's coordinates.</summary>
        public GeometryElement GetInstanceGeometry() => _geometry;
    }

    public class Solid : GeometryObject
    {
        internal Solid(IEnumerable<Face> faces, double volume)
        {
            Faces = new FaceArray(faces);
            Volume = volume;
        }

        public FaceArray Faces { get; }
        public double Volume { get; }
    }

    public class FaceArray
    {
        private readonly List<Face> _faces;

        internal FaceArray(IEnumerable<Face> faces)
        {
            _faces = faces.ToList();
        }

        public FaceArrayIterator ForwardIterator() => new FaceArrayIterator(_faces.GetEnumerator());
    }

    public class FaceArrayIterator
    {
        private IEnumerator<Face> _faces;

        internal FaceArrayIterator(IEnumerator<Face> faces)
        {
            _faces = faces;
        }

        public object Current => _faces.Current;

        public bool MoveNext() => _faces.MoveNext();
    }

    /// <summary>What a face or element is referred to by, when a connector is placed on it.</summary>
    public class Reference
    {
        internal Reference(Element element)
        {
            ElementId = element.Id;
        }

        public ElementId ElementId { get; }
    }

    public abstract class Face : GeometryObject
    {
        /// <summary>Null unless the geometry was asked for with ComputeReferences.</summary>
        public Reference Reference { get; internal set; }

        /// <summary>The nearest point of the face to the point, and its distance; null where there is none.</summary>
        public abstract IntersectionResult Project(XYZ point);
    }

    /// <summary>A flat face bounded by a polygon.</summary>
    public class PlanarFace : Face
    {
        private const double Tolerance = 1e-9;
        private readonly IList<XYZ> _vertices;

        internal PlanarFace(IList<XYZ> vertices)
        {
            _vertices = vertices;
            FaceNormal = AreaVector(vertices).Normalize();
        }

        internal XYZ FaceNormal { get; }

        /// <summary>Twice the polygon's area times its normal (Newell's method).</summary>
        internal static XYZ AreaVector(IList<XYZ> vertices) =>
            vertices.Select((v, i) => v.CrossProduct(vertices[(i + 1) % vertices.Count])).Aggregate(XYZ.Zero, (a, b) => a + b);

        /// <summary>The point's projection onto the face's plane; null where it falls outside the face.</summary>
        public override IntersectionResult Project(XYZ point)
        {
            XYZ projected = point - FaceNormal * (point - _vertices[0]).DotProduct(FaceNormal);
            return Contains(projected) ? new IntersectionResult(projected, point.DistanceTo(projected)) : null;
        }

        // On an edge, or inside by the count of edges that a ray from the point along u crosses.
        private bool Contains(XYZ point)
        {
            XYZ u = (_vertices[1] - _vertices[0]).Normalize(), w = FaceNormal.CrossProduct(u);
            bool inside = false;
            for (int i = 0, j = _vertices.Count - 1; i < _vertices.Count; j = i++)
            {
                if (Line.CreateBound(_vertices[j], _vertices[i]).Project(point).Distance < Tolerance)
                    return true;
                XYZ a = _vertices[i] - point, b = _vertices[j] - point;
                double ya = a.DotProduct(w), yb = b.DotProduct(w);
                if ((ya > 0) != (yb > 0) && a.DotProduct(u) + (b.DotProduct(u) - a.DotProduct(u)) * ya / (ya - yb) > 0)
                    inside = !inside;
            }
            return inside;
        }
    }
}
