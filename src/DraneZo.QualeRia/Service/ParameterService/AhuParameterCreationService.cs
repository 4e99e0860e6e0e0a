/*
 * Adds pipe-connection parameters to a family through one shared parameter file kept in the user's
 * Documents folder. A single instance, built by the static constructor and reached through
 * Service, does the work. The entry overload resolves the shared parameter file once, creating it
 * and pointing the Revit session at it when needed. For each pipe connection it then reuses or
 * creates three named definitions and adds them to the family as type parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Utilities;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Service.ParameterService;

internal class AhuParameterCreationService : IAhuParameterCreationService
{
    /// <summary>
    /// Set once by the static constructor; the public setter lets callers swap in another instance.
    /// </summary>
    private static AhuParameterCreationService _service;
    private const string SharedParamsFile = "ZalnevexSharedParameters.txt";

    private AhuParameterCreationService()
    {
    }

    static AhuParameterCreationService()
    {
        _service = new AhuParameterCreationService();
    }

    public static AhuParameterCreationService Service { get => _service; set => _service = value; }

    /// <summary>
    /// Always uses the file under Documents\ZalnevexV5\MyProjects22. If the application currently
    /// points at any other file, CreateSharedParamsFile runs and switches the application's shared
    /// parameter file to this path.
    /// </summary>
    private DefinitionFile GetSharedParametersFile(Autodesk.Revit.ApplicationServices.Application app)
    {
        DefinitionFile file = app.OpenSharedParameterFile();

        var path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\ZalnevexV5\\MyProjects22\\" + SharedParamsFile;
        // The comparison is an exact string match, so the same folder written with different
        // casing or separators still counts as another file and leads to CreateSharedParamsFile.
        if (file == null || file.Filename != path)
        {
            file = CreateSharedParamsFile(app, path);
        }

        return file;
    }

    private ExternalDefinition CreateSharedParameter(DefinitionGroup group, ExternalDefinitionCreationOptions option)
    {
        // Definitions are looked up by name, so running this again for the same pipe name returns
        // the existing definition instead of making a duplicate.
        if (group.Definitions.Any(d => d.Name == option.Name))
        {
            return group.Definitions.First(d => d.Name == option.Name) as ExternalDefinition;
        }
        else
        {
            return group.Definitions.Create(option) as ExternalDefinition;
        }
    }

    private DefinitionFile CreateSharedParamsFile(Autodesk.Revit.ApplicationServices.Application app, string fileName)
    {
        DefinitionFile file = null;
        // The folder has to exist before the file can be written there.
        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
        SharedParameterUtils.CreateNewSharedParametersFile(fileName);
        // This changes the shared parameter file for the whole Revit session, not only for this
        // call.
        app.SharedParametersFilename = fileName;

        // If opening throws, the exception is dropped and null is returned.
        try
        {
            file = app.OpenSharedParameterFile();
        }
        catch
        {
        }

        return file;
    }

    public void CreatePipeConnectionParameters(DefinitionFile definitionFile, FamilyManager familyManager, PipeConnection pipeConnection)
    {
        var flowGroup = SharedParameterUtils.GetOrCreateGroupDefinition(definitionFile, LabelUtils.GetLabelForGroup(GroupTypeId.MechanicalAirflow));
        var geometryGroup = SharedParameterUtils.GetOrCreateGroupDefinition(definitionFile, LabelUtils.GetLabelForGroup(GroupTypeId.Geometry));

        // For a connection named Supply the definitions are Supply Flow, Supply Pressure Drop and
        // Supply Diameter.
        var option_flow = new ExternalDefinitionCreationOptions($"{pipeConnection.PipeName} Flow", SpecTypeId.AirFlow);
        var option_pressure = new ExternalDefinitionCreationOptions($"{pipeConnection.PipeName} Pressure Drop", SpecTypeId.HvacPressure);
        var option_diameter = new ExternalDefinitionCreationOptions($"{pipeConnection.PipeName} Diameter", SpecTypeId.PipeSize);

        // The false argument adds each one as a type parameter. FamilyManager changes need an open
        // transaction on the family document, and this method does not start one.
        familyManager.AddParameter(CreateSharedParameter(flowGroup, option_flow), GroupTypeId.MechanicalAirflow, false);
        familyManager.AddParameter(CreateSharedParameter(flowGroup, option_pressure), GroupTypeId.MechanicalAirflow, false);
        familyManager.AddParameter(CreateSharedParameter(geometryGroup, option_diameter), GroupTypeId.Geometry, false);
    }

    public void CreatePipeConnectionParameters(Document familyDoc, IEnumerable<PipeConnection> pipeConnections)
    {
        // The file is resolved once and shared by every connection. With no connections the file
        // is still resolved or created, but nothing is added.
        var definitionFile = GetSharedParametersFile(familyDoc.Application);

        foreach (var pipeConnection in pipeConnections)
        {
            CreatePipeConnectionParameters(definitionFile, familyDoc.FamilyManager, pipeConnection);
        }
    }
}
