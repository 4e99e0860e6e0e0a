namespace DraneZo.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// The command of a CncCommandInfo. No command is named in this source, so it holds only its
    /// default value.
    /// </summary>
    public enum CncCommand
    {
    }
}
