// Stand-in for the maker's licence library (not served by any registry): the licence manager
// contract that LicencingValidation reads, its states, and a manager that always refuses, as a
// licence server that cannot be reached here must.
using Arkance.Licence.Common.Exceptions;

namespace Arkance.Licence.Common.Licence
{
    /// <summary>
    /// Good is the only state in which a tool may start.
    /// </summary>
    public enum LicenceState
    {
        NotActivated,
        Good,
        Expired
    }

    public interface ILicenceManager
    {
        LicenceState LicenceState { get; }
    }

    /// <summary>
    /// Never licensed: Check always throws LicenceException and nothing makes the state Good.
    /// </summary>
    public class RefusingLicenceManager : ILicenceManager
    {
        public LicenceState LicenceState => LicenceState.NotActivated;

        public void Check()
        {
            throw new LicenceException("No licence is activated for this product.");
        }
    }
}
