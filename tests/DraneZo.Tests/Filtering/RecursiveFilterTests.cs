using System;
using System.Collections.Generic;
using System.Linq;
using DraneZo.BimCore.Filtering.ParameterFilters;
using DraneZo.Common.Filtering.Implementations;
using DraneZo.Common.Filtering.Model;
using DraneZo.CommonControls.Filtering.Implementations.RecursiveFilter.Model;
using Xunit;

namespace DraneZo.Tests.Filtering
{
    public class RecursiveFilterTests
    {
        // A filter by one key of the element against a value; a value it cannot read throws.
        class FilterBy : IFilterBy<Dictionary<string, string>, string, object>
        {
            public string Parameter { get; set; }
            public object Value { get; set; }
            public bool IsMatch(Dictionary<string, string> element) => element[Parameter] == (string)Value;
            public IFilterBy<Dictionary<string, string>, string, object> WithValue(object value) =>
                value is string ? new FilterBy { Parameter = Parameter, Value = value } : throw new FormatException();
        }

        static readonly List<IFilterBy<Dictionary<string, string>, string, object>> Available =
            new List<IFilterBy<Dictionary<string, string>, string, object>> { new FilterBy { Parameter = "Level" }, new FilterBy { Parameter = "Type" } };

        static Dictionary<string, string> Element(string level, string type) =>
            new Dictionary<string, string> { ["Level"] = level, ["Type"] = type };

        static PersistedFilter Rule(string parameter, object value) => new PersistedFilter { Parameter = parameter, Value = value };

        [Fact]
        public void AndSetWithNestedOrSetKeepsWhatBothAccept()
        {
            var model = new RecursiveFilterSetModel
            {
                BooleanOperation = BooleanOperation.And,
                // "Mark" has no available filter: the rule is skipped.
                Filters = { Rule("Level", "L1"), Rule("Mark", "A") },
                RecursiveSets = new List<RecursiveFilterSetModel>
                {
                    new RecursiveFilterSetModel { BooleanOperation = BooleanOperation.Or, Filters = { Rule("Type", "Duct"), Rule("Type", "Pipe") } },
                },
            };
            var elements = new[] { Element("L1", "Duct"), Element("L1", "Pipe"), Element("L1", "Wall"), Element("L2", "Duct") };

            var filter = RecursiveFilteringRulesConverterToFilter<Dictionary<string, string>, string>.ConstructRecursiveFilter(model, Available);

            Assert.Equal(new[] { "L1 Duct", "L1 Pipe" }, elements.Where(filter.IsMatch).Select(e => e["Level"] + " " + e["Type"]));
        }

        [Fact]
        public void RuleWhoseFilterThrowsGivesEmptyFilter()
        {
            var model = new RecursiveFilterSetModel { Filters = { Rule("Level", "L1"), Rule("Type", 3) } };

            var filter = RecursiveFilteringRulesConverterToFilter<Dictionary<string, string>, string>.ConstructRecursiveFilter(model, Available);

            Assert.IsType<EmptyFilter<Dictionary<string, string>>>(filter);
        }
    }
}
