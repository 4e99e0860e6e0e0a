using DraneZo.Common.Filtering.Interfaces;

namespace DraneZo.Common.Filtering.Implementations
{
	/// <summary>
	/// A filter without rules: it keeps every element.
	/// </summary>
	public class EmptyFilter<TElement> : IFilter<TElement>
	{
		public bool IsMatch(TElement element) => true;
	}
}
