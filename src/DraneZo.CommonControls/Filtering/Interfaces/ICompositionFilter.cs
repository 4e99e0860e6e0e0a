using System.Collections.Generic;

namespace DraneZo.Common.Filtering.Interfaces
{
	/// <summary>
	/// A filter made of other filters, joined by one boolean operation.
	/// </summary>
	public interface ICompositionFilter<TElement> : IFilter<TElement>
	{
		List<IFilter<TElement>> Filters { get; }
	}
}
