/*
 * Bundles a Revit category id, an optional family id, a type id and a preview bitmap for one tree
 * node; callers pick the constructor that matches what they know and can change any value later
 * through the properties.
 */
using DraneZo.CommonControls;
using Autodesk.Revit.DB;
using System.IO.Pipes;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using Autodesk.Revit.DB.Mechanical;
using DraneZo.Revit.Extentions.Common.Controls;

namespace DraneZo.Revit.Extentions.Common.Controls {
	/// <summary>
	/// Information of a tag. See the functions. 
	/// </summary>
	public class TreeNodeTagInfo {
		private ElementId _categoryId;
		private System.Drawing.Bitmap _previewImage;
		private ElementId _typeId;
		/// <summary>
		/// Left null by the three-argument constructor; only the four-argument one sets it.
		/// </summary>
		private ElementId _familyId;

        /// <summary>
        /// Neither constructor sets this, so it starts false even when the image passed in is null.
        /// </summary>
        public bool NoImage { get; set; }

        public TreeNodeTagInfo(ElementId catId, ElementId typeId, System.Drawing.Bitmap image) {
			_categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
		}

        /// <summary>
        /// Use this overload when the node also has a family.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, System.Drawing.Bitmap image) {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId { get => _typeId; set => _typeId = value; }
        public ElementId FamilyId { get => _familyId; set => _familyId = value; }
        public System.Drawing.Bitmap PreviewImage { get => _previewImage; set => _previewImage = value; }
        public ElementId CategoryId { get => _categoryId; set => _categoryId = value; }
	}//Ends TreeNodeTagInfo class.
}
