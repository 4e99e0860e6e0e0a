// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: profiles of
// curves and the extrusion a family makes of one, a prism whose solid has its real faces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A closed loop of curves, each starting where the one before ends.</summary>
    public class CurveArray
    {
        internal List<Curve> Curves { get; } = new List<Curve>();

        public void Append(Curve curve) => Curves.Add(curve);
    }

    public class CurveArrArray
    {
        internal List<CurveArray> Loops { get; } = new List<CurveArray>();

        public void Append(CurveArray curveArray) => Loops.Add(curveArray);
    }

    /// <summary>A solid or void form of a family.</summary>
    public abstract class GenericForm : Element
    {
        private Category _subcategory;

        protected GenericForm(Document document) : base(document)
        {
        }

        public Category Subcategory
        {
            get => _subcategory;
            set
            {
                Category old = _subcategory;
                Document.Modify(() => _subcategory = old);
                _subcategory = value;
            }
        }
    }

    /// <summary>
    /// A profile on a sketch plane, extruded along the plane's normal from 0 to end. The profile is
    /// one loop of lines (an arc would be taken as its chord).
    /// </summary>
    public class Extrusion : GenericForm
    {
        private readonly List<XYZ> _profile;
        private readonly XYZ _depth;

        internal Extrusion(Document document, CurveArrArray profile, SketchPlane sketchPlane, double end) : base(document)
        {
            if (profile.Loops.Count != 1)
                throw new NotSupportedException("The stand-in extrudes a profile of one loop.");
            _profile = profile.Loops[0].Curves.Select(c => c.GetEndPoint(0)).ToList();
            _depth = sketchPlane.Plane.Normal * end;
        }

        /// <summary>One solid: the profile's face, the far face and a face along each edge.</summary>
        public override GeometryElement get_Geometry(Options options)
        {
            var far = _profile.Select(p => p + _depth).ToList();
            var faces = new List<IList<XYZ>> { _profile, far };
            for (int i = 0; i < _profile.Count; i++)
            {
                int next = (i + 1) % _profile.Count;
                faces.Add(new[] { _profile[i], _profile[next], far[next], far[i] });
            }
            double volume = Math.Abs(PlanarFace.AreaVector(_profile).DotProduct(_depth)) / 2;
            return new GeometryElement(new Solid(faces.Select(f => new PlanarFace(f) { Reference = options.ComputeReferences ? new Reference(this) : null }), volume));
        }
    }
}
