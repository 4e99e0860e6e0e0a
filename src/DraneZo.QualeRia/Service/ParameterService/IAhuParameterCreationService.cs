/*
 * Creates pipe connection parameters in a family, either for one connection from a shared
 * parameter DefinitionFile or for a collection in a family document.
 */
using Autodesk.Revit.DB;
using DraneZo.QualeRia.Model;
using System.Collections.Generic;

namespace DraneZo.QualeRia.Service.ParameterService;

public interface IAhuParameterCreationService
{
    void CreatePipeConnectionParameters (DefinitionFile definitionFile, FamilyManager familyManager, PipeConnection pipeConnection);

    void CreatePipeConnectionParameters (Document familyDoc, IEnumerable<PipeConnection> pipeConnections);
}
