namespace DraneZo.Repository.Configuration.Interfaces
{
    /// <summary>
    /// A named configuration, as the items of a configuration combo box are.
    /// </summary>
    public interface IConfiguration
    {
        string ConfigurationName { get; }
    }
}
