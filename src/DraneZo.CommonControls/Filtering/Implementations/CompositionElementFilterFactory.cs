using DraneZo.Common.Filtering.Interfaces;
using DraneZo.Common.Filtering.Model;
using System;

namespace DraneZo.Common.Filtering.Implementations
{
	public class CompositionElementFilterFactory<TElement>
	{
		/// <summary>
		/// An empty composite filter that joins the filters added to it by the given operation.
		/// </summary>
		public ICompositionFilter<TElement> Construct(BooleanOperation booleanOperation)
		{
			switch (booleanOperation)
			{
				case BooleanOperation.And:
					return new AndCompositionFilter<TElement>();
				case BooleanOperation.Or:
					return new OrCompositionFilter<TElement>();
			}
			throw new ArgumentOutOfRangeException(nameof(booleanOperation), booleanOperation, null);
		}
	}
}
