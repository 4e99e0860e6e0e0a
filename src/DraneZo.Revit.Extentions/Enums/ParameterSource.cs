namespace DraneZo.BimCore.Enums
{
    /// <summary>Where a parameter comes from; 0 is left for a source that is not set.</summary>
    public enum ParameterSource
    {
        ByAuthor = 1
    }
}
