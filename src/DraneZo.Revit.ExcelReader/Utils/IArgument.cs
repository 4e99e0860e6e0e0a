namespace DraneZo.Revit.ExcelReader.Utils
{
  /// <summary>
  /// Argument whose value is read through this interface.
  /// </summary>
  /// <typeparam name="T">Type of argument value.</typeparam>
  interface IArgument<T>
  {
    T Value { get; }
  }
}
