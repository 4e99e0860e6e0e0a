namespace DraneZo.QualeRia.Core;

/// <summary>
/// The importer this build of the add-in works with; its names, icons and folders follow it.
/// </summary>
public static class Core
{
    public static ImporterType Importer { get; set; } = ImporterType.Zalnevex;
}
