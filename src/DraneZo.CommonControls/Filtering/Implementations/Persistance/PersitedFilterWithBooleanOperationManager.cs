using DraneZo.BimCore.Filtering.ParameterFilters;
using DraneZo.Common.Filtering.Interfaces;
using DraneZo.Common.Filtering.Model;
using System.Collections.Generic;
using System.Linq;

namespace DraneZo.CommonControls.Filtering.Implementations.Persistance
{
	public static class PersitedFilterWithBooleanOperationManager<TElement, TParameter>
	{
		/// <summary>
		/// The available filter by the rule's parameter, set to the rule's value; null where no
		/// available filter is by that parameter.
		/// </summary>
		public static IFilter<TElement> ConvertToParameterValueFilter(List<IFilterBy<TElement, TParameter, object>> availableFilters, PersistedFilter filter)
		{
			var available = availableFilters.FirstOrDefault(f => Equals(f.Parameter, filter.Parameter));
			return available?.WithValue(filter.Value);
		}
	}
}
