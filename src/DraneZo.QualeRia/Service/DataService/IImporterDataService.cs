/*
 * Reads AirHandlingUnit lists from a file and imports an AHU DXF into a Revit document, returning
 * an ElementId.
 */
using Autodesk.Revit.DB;
using DraneZo.QualeRia.Model;
using System.Collections.Generic;

namespace DraneZo.QualeRia.Service.DataService;

public interface IImporterDataService
{
    List<AirHandlingUnit> GetData(string filePath);

    ElementId LoadAhuDxf(string filePath, string dxfName, ImportUnit unit, Document doc);
}
