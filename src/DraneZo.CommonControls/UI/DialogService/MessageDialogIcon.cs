namespace DraneZo.CommonControls.UI.DialogService
{
    /// <summary>
    /// The picture a message dialog shows.
    /// </summary>
    public enum MessageDialogIcon
    {
        None,
        Information,
        Success,
        Warning,
        Error,
        Question,
        Exclamation
    }
}
