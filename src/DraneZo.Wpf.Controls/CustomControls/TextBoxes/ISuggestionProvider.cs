using System.Collections;

namespace DraneZo.Wpf.Controls.CustomControls.TextBoxes
{
    /// <summary>
    /// Returns a non-generic IEnumerable, so implementations may yield items of any type.
    /// </summary>
    public interface ISuggestionProvider
    {
        /// <summary>
        /// Gets suggestions based on the current filter text.
        /// </summary>
        /// <param name="filter">The current filter text.</param>
        /// <returns>An enumerable collection of suggestions.</returns>
        IEnumerable GetSuggestions(string filter);

    }

    public enum IconPlacement
    {
        /// <summary>
        /// Left is the default value.
        /// </summary>
        Left,
        Right
    }
}
