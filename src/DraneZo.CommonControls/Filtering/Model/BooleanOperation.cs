namespace DraneZo.Common.Filtering.Model
{
	public enum BooleanOperation
	{
		And,
		Or
	}
}
