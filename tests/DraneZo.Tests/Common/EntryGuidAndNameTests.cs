using System.Collections.Generic;
using DraneZo.Common.DTO;
using Xunit;

namespace DraneZo.Tests.Common
{
    public class EntryGuidAndNameTests
    {
        [Fact]
        public void EntriesWithTheSameGuidAreOneKeyWhateverTheirNames()
        {
            var set = new HashSet<EntryGuidAndName>
            {
                new EntryGuidAndName { Guid = "6D0E0173", Name = "Width" },
                new EntryGuidAndName { Guid = "6D0E0173", Name = "Breite" },
                new EntryGuidAndName { Guid = "9F2B2CB6", Name = "Width" },
                new EntryGuidAndName { Guid = null, Name = "a" },
                new EntryGuidAndName { Guid = null, Name = "b" },
            };

            Assert.Equal(3, set.Count);
            Assert.False(new EntryGuidAndName { Guid = "6D0E0173" }.Equals(null));
        }
    }
}
