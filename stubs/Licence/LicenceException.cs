// Stand-in for the maker's licence library (not served by any registry): the exception its
// licence checks throw.
using System;

namespace Arkance.Licence.Common.Exceptions
{
    public class LicenceException : Exception
    {
        public LicenceException(string message) : base(message)
        {
        }
    }
}
