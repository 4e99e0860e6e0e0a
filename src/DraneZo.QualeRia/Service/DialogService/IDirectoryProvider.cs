/*
 * Returns a user directory path as a string.
 */
namespace DraneZo.QualeRia.Service.DialogService;

public interface IDirectoryProvider
{
    string GetUserDirectory();    
}
