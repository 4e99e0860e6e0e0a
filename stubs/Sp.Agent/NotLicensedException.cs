// Stand-in for the licensing agent's Sp.Agent.Execution namespace, which no registry serves: only
// the exception that DraneZo.Licensing catches.
using System;

namespace Sp.Agent.Execution
{
    /// <summary>
    /// Thrown by a licence check of the agent when the feature is not licensed.
    /// </summary>
    public class NotLicensedException : Exception
    {
        public NotLicensedException(string message) : base(message)
        {
        }
    }
}
