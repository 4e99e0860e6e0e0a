// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: the shared
// parameter file, its groups and their definitions. The file is kept in a reduced form of Revit's
// tab-separated format, in UTF-16, and written again on every change:
//   GROUP <tab> id <tab> name
//   PARAM <tab> guid <tab> name <tab> spec TypeId <tab> group id
// Other lines (comments, headers) are skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType)
        {
            Name = name;
            DataType = dataType;
        }

        public string Name { get; }
        internal ForgeTypeId DataType { get; }
    }

    /// <summary>The definition of a shared parameter.</summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(Guid guid, string name, ForgeTypeId spec) : base(name, spec)
        {
            GUID = guid;
        }

        internal Guid GUID { get; }
    }

    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            string[][] records = File.ReadAllLines(filename).Select(l => l.Split('\t')).ToArray();
            foreach (string[] group in records.Where(r => r[0] == "GROUP" && r.Length > 2))
                Groups.Items.Add(new DefinitionGroup(this, group[2], group[1]));
            foreach (string[] param in records.Where(r => r[0] == "PARAM" && r.Length > 4))
                Groups.Items.First(g => g.Id == param[4]).Definitions.Items.Add(new ExternalDefinition(Guid.Parse(param[1]), param[2], new ForgeTypeId(param[3])));
        }

        public string Filename { get; }
        public DefinitionGroups Groups { get; }

        internal void Save()
        {
            var lines = new List<string> { "# Shared parameters (Revit stand-in)" };
            lines.AddRange(Groups.Items.Select(g => "GROUP\t" + g.Id + "\t" + g.Name));
            lines.AddRange(Groups.Items.SelectMany(g => g.Definitions.Items.Select(d => "PARAM\t" + d.GUID + "\t" + d.Name + "\t" + d.Spec.TypeId + "\t" + g.Id)));
            File.WriteAllLines(Filename, lines, Encoding.Unicode);
        }
    }

    public class DefinitionGroups
    {
        private readonly DefinitionFile _file;

        internal DefinitionGroups(DefinitionFile file)
        {
            _file = file;
        }

        internal List<DefinitionGroup> Items { get; } = new List<DefinitionGroup>();

        /// <summary>The group of that name, else null.</summary>
        public DefinitionGroup get_Item(string name) => Items.FirstOrDefault(g => g.Name == name);

        public DefinitionGroup Create(string name)
        {
            if (get_Item(name) != null)
                throw new ArgumentException("The group '" + name + "' already exists.");
            var group = new DefinitionGroup(_file, name, (Items.Count + 1).ToString());
            Items.Add(group);
            _file.Save();
            return group;
        }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name, string id)
        {
            Name = name;
            Id = id;
            Definitions = new Definitions(file);
        }

        internal string Name { get; }
        internal string Id { get; }
        public Definitions Definitions { get; }
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionFile _file;

        internal Definitions(DefinitionFile file)
        {
            _file = file;
        }

        internal List<ExternalDefinition> Items { get; } = new List<ExternalDefinition>();

        /// <summary>A new shared parameter with a new GUID; the name must be new to the group.</summary>
        public Definition Create(ExternalDefinitionCreationOptions option)
        {
            if (Items.Any(d => d.Name == option.Name))
                throw new ArgumentException("The group already has a parameter named '" + option.Name + "'.");
            var definition = new ExternalDefinition(Guid.NewGuid(), option.Name, option.DataType);
            Items.Add(definition);
            _file.Save();
            return definition;
        }

        public IEnumerator<Definition> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
