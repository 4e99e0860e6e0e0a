namespace DraneZo.Common.Filtering.Model
{
	/// <summary>
	/// A saved rule: the parameter it filters by and the value it compares with.
	/// </summary>
	public class PersistedFilter
	{
		public object Parameter { get; set; }
		public object Value { get; set; }
	}
}
