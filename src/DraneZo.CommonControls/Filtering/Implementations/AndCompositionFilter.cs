using DraneZo.Common.Filtering.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace DraneZo.Common.Filtering.Implementations
{
	/// <summary>
	/// Keeps an element that each of its filters keeps.
	/// </summary>
	public class AndCompositionFilter<TElement> : ICompositionFilter<TElement>
	{
		public List<IFilter<TElement>> Filters { get; } = new List<IFilter<TElement>>();

		public bool IsMatch(TElement element) => Filters.All(f => f.IsMatch(element));
	}
}
