using DraneZo.BimCore.Filtering.ParameterFilters;
using DraneZo.CommonControls.Filtering.Implementations.Persistance;
using DraneZo.Common.Filtering.Implementations;
using DraneZo.Common.Filtering.Interfaces;
using DraneZo.Common.Filtering.Model;
using System;
using System.Collections.Generic;


namespace DraneZo.CommonControls.Filtering.Implementations.RecursiveFilter.Model
{
	/// <summary>
	/// Turns a persisted RecursiveFilterSetModel into one composite filter; each nested set becomes
	/// a child composite inside its parent.
	/// </summary>
	public static class RecursiveFilteringRulesConverterToFilter<TElement, TParameter>
	{
		/// <summary>
		/// Конструирует граф фильтров по модели RecursiveFilterSetModel
		/// Элементами графа одновременно являются фильтры(IFilter) и логические операции между ними.
		/// Таким образом получиться граф фильтруемых элементов
		/// </summary>
		public static IFilter<TElement> ConstructRecursiveFilter(RecursiveFilterSetModel model, List<IFilterBy<TElement, TParameter, object>> availableFilters, ICompositionFilter<TElement> filterComposition = null)
		{
			try
			{
				//создаем граф с вложенностью, который по сути является фильтром, уже готовым к применению
				var compositionFilter = new CompositionElementFilterFactory<TElement>().Construct(model.BooleanOperation);
				foreach (var filter in model.Filters)
				{
					// Rules that convert to null are skipped, so an unmatched rule narrows
					// nothing.
					var filterWithBooleanOperation = PersitedFilterWithBooleanOperationManager<TElement, TParameter>.ConvertToParameterValueFilter(availableFilters, filter);
					if (filterWithBooleanOperation != null)
						compositionFilter.Filters.Add(filterWithBooleanOperation);
				}

				// A model without nested sets yields only its own rules.
				if (model.RecursiveSets != null)
				{
					foreach (var recursiveModel in model.RecursiveSets)
					{
						// Recursion depth follows the model's nesting.
						var filter = ConstructRecursiveFilter(recursiveModel, availableFilters, compositionFilter);
						compositionFilter.Filters.Add(filter);
					}
				}
				return compositionFilter;
			}
			catch (Exception)
			{
			}
			// Reached only after any exception, so a failure anywhere, even deep in a nested set,
			// discards the whole tree for an EmptyFilter.
			return new EmptyFilter<TElement>();
		}
	}
}
