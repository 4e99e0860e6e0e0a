/*
 * Reads air handling unit data from a zip archive and brings its drawings into a Revit document.
 * GetData deserializes every .xml entry to AhuData and maps each one through the shared mapper. It
 * tags each result with the archive path and a matching .dxf entry name. LoadAhuDxf reopens the
 * archive, extracts one drawing next to it, imports it into the first 3D view and then deletes the
 * extracted copy.
 */
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Service.MapperService;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using DraneZo.QualeRia.Service.DialogService;

namespace DraneZo.QualeRia.Service.DataService
{
    public class ImporterFileDataService : IImporterDataService
    {
        private IAhuMapperService _mapper;
        private IFileDialogService _fileDialogService;
        
        private ImporterFileDataService(IAhuMapperService mapper, IFileDialogService fileDialogService)
        {
            _mapper = mapper;
            _fileDialogService = fileDialogService;
        }

        private static ImporterFileDataService _service;

        static ImporterFileDataService()
        {
            _service = new ImporterFileDataService(AhuMapperService.Service, FileDialogService.Service);
        }

        public static ImporterFileDataService Service
        {
            get { return _service; }
        }

        private ElementId LinkDxfFile(string filePath, ImportUnit unit, Document doc)
        {
            var dwgoptions = new DWGImportOptions();
            // Drawings are imported in the given unit with their original colours, into the
            // first 3D view the collector returns.
            dwgoptions.Unit = unit;
            dwgoptions.ColorMode = ImportColorMode.Preserved;
            
             ElementId result = null;
             var view = GetThreeDView(doc);
             doc.Import(filePath, dwgoptions, view, out result);

            return result;
        }

        private View3D GetThreeDView(Document doc)
        {
            // Returns null when the document has no 3D view; with several, whichever the collector
            // yields first is used.
            return new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Views).OfClass(typeof(View3D)).FirstOrDefault() as View3D;
        }

        public List<AirHandlingUnit> GetData(string filePath)
        {
            List<AirHandlingUnit> ahus = new List<AirHandlingUnit>();
            List<AhuData> ahuDatas = new List<AhuData>();

            XmlSerializer serializer = new XmlSerializer(typeof(AhuData));

            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(filePath))
                {
                    // Only entries whose extension is exactly ".xml" are read; the comparison is
                    // ordinal, so "unit.XML" is skipped.
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(e => Path.GetExtension(e.FullName) == ".xml"))
                    {
                        AhuData ahuData = (AhuData)serializer.Deserialize(entry.Open());

                        // The drawing name uses the entry's file name without folders, e.g.
                        // "sub/unit1.xml" gives "unit1.dxf".
                        ahuData.DxfName = Path.GetFileNameWithoutExtension(entry.Name) + ".dxf";

                        ahuDatas.Add(ahuData);
                    }
                }
            }
            catch
            {
                // Any failure while opening or reading the archive discards the entries already
                // read and returns null rather than a partial list.
                return null;
            }

            // Mapping runs after the archive is closed and outside the try, so mapper exceptions
            // reach the caller instead of producing null.
            ahuDatas.ForEach(l =>
            {
                ahus.Add(_mapper.MapToAhu(l));
                // Last() is the unit added on the line above, so each unit carries both the
                // archive path and, via DxfFullName, its entry name.
                ahus.Last().ZalnevexFilePath = filePath;
            });

            return ahus;
        }

        private void RemoveFile(string path)
        {
            // File.Exists returns false for null, which covers LoadAhuDxf failing before a path
            // was set; delete errors are swallowed so cleanup never replaces the result.
            if (File.Exists(path))
            {
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    // ignored
                }
            }
        }

        public ElementId LoadAhuDxf(string filePath, string dxfName, ImportUnit unit, Document doc)
        {
            var folderName = Path.GetDirectoryName(filePath);

            string fullName = null;
            ElementId importedDwg = null;

            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(filePath))
                {
                    // First throws when no entry's full name equals dxfName; the catch below turns
                    // that into a null result.
                    ZipArchiveEntry entry = archive.Entries.First(e => e.FullName == dxfName);

                    // The entry is extracted beside the archive, e.g. folder C:\p and entry
                    // "..\x.dxf" resolve to C:\x.dxf, which fails the prefix test below and
                    // aborts.
                    string targetPath = Path.GetFullPath(Path.Combine(folderName, entry.FullName));
                    string basePath = Path.GetFullPath(folderName);
                    // The trailing separator keeps a sibling such as C:\p2 from passing the prefix
                    // test for C:\p.
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        basePath += Path.DirectorySeparatorChar;
                    }

                    if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("Archive entry is outside the target folder.");
                    }

                    fullName = targetPath;

                    entry.ExtractToFile(fullName, true);
                }
                importedDwg = LinkDxfFile(fullName, unit, doc);

            }
            catch
            {
                importedDwg = null;
            }
            finally
            {
                // Runs on success and on failure, so the extracted copy is removed once the import
                // call has returned.
                RemoveFile(fullName);
            }

            return importedDwg;
        }
    }
}
