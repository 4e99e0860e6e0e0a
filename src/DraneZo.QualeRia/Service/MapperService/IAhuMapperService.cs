/*
 * Maps AhuData to an AirHandlingUnit and each AhuObjectData to a connection or section model. It
 * also writes unit, air connection and pipe connection values into a Revit family through its
 * FamilyManager.
 */
using Autodesk.Revit.DB;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Service.DataService;

namespace DraneZo.QualeRia.Service.MapperService;

public interface IAhuMapperService
{
    AirHandlingUnit MapToAhu (AhuData root);

    AirConnection MapToAirConnection (AhuObjectData rootObj);

    AhuSection MapToAhuSection (AhuObjectData rootObj);

    PipeConnection MapToPipeConnection (AhuObjectData rootObj);

    void MapAhuInfoToFamily (FamilyManager ahuFamilyManager, AirHandlingUnit ahu);

    void MapAirConnectionInfoToFamily (FamilyManager ahuFamilyManager, AirConnection airConnection);

    void MapPipeConnectionInfoToFamily (FamilyManager ahuFamilyManager, PipeConnection pipeConnection);
}
