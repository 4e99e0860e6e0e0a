namespace DraneZo.Revit.ExcelReader.Utils
{
  /// <summary>
  /// Argument.
  /// </summary>
  /// <typeparam name="T">Type of argument value.</typeparam>
  class Argument<T> : IArgument<T>
  {
    /// <summary>
    /// Assigned only in the constructor.
    /// </summary>
    private T _value;

    public Argument(T value)
    {
      _value = value;
    }

    /// <summary>
    /// Explicit implementation, so Value is readable only through IArgument&lt;T&gt;.
    /// </summary>
    T IArgument<T>.Value => _value;
  }
}
