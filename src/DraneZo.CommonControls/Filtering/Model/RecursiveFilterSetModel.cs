using System.Collections.Generic;

namespace DraneZo.Common.Filtering.Model
{
	/// <summary>
	/// A saved rule set: its rules and its nested sets, joined by its boolean operation.
	/// </summary>
	public class RecursiveFilterSetModel
	{
		public BooleanOperation BooleanOperation { get; set; }
		public List<PersistedFilter> Filters { get; set; } = new List<PersistedFilter>();
		public List<RecursiveFilterSetModel> RecursiveSets { get; set; }
	}
}
