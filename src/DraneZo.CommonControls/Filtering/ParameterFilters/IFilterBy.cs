using DraneZo.Common.Filtering.Interfaces;

namespace DraneZo.BimCore.Filtering.ParameterFilters
{
	/// <summary>
	/// A filter by one parameter of the element against a value. The caller hands in the filters
	/// it offers; WithValue gives a filter by the same parameter against the given value, so one
	/// parameter can stand in several rules.
	/// </summary>
	public interface IFilterBy<TElement, TParameter, TValue> : IFilter<TElement>
	{
		TParameter Parameter { get; }

		IFilterBy<TElement, TParameter, TValue> WithValue(TValue value);
	}
}
