namespace DraneZo.Common.Filtering.Interfaces
{
	/// <summary>
	/// A filter of elements: applied to an element, it tells whether the element is kept.
	/// </summary>
	public interface IFilter<TElement>
	{
		bool IsMatch(TElement element);
	}
}
