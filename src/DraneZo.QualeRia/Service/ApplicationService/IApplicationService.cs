/*
 * Contracts for starting an external application, plus an importer variant that reports whether
 * Zalnevex is installed.
 */
namespace DraneZo.QualeRia.Service.ApplicationService
{
    public interface IApplicationService
    {
        bool Start(bool waitForExit, params object[] parameters);
    }

    public interface IImporterApplicationService : IApplicationService
    {
        bool IsZalnevexInstalled { get; }
    }
}
