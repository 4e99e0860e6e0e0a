/*
 * Supplies a Revit document's elements, as a collector utility returns them, for one type fixed at
 * construction.
 */
using System;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using DraneZo.Common.ValueProviders.Interfaces;
using DraneZo.ElementUtils;

namespace DraneZo.BimCore.Services.ElementProviders;

public class ElementsProviderOfType : IValueProvider<Document, List<Element>>
{
	private Type _type;
	public ElementsProviderOfType(Type type)
	{
		_type = type;
	}
	public List<Element> Provide(Document doc)
	{
		// Queries afresh on each call; nothing is cached here.
		return CollectorUtils.GetElementsOfCategoryClass(doc, _type);
	}

}
