namespace DraneZo.Licensing
{
    using System;
    using System.Windows;
    using Arkance.Licence.Common.Exceptions;
    using Arkance.Licence.Common.Licence;
    using Arkance.Licence.UI.WPF.Windows;
    using Ac.Gui.Forms;

    /// <summary>
    /// Decides whether a protected tool may start, trying one licence source and then the other.
    /// </summary>
    public static class LicencingValidation
    {
        /// <summary>
        /// Overload with no first check. A null check makes IsSpLicenceValid return false, so the
        /// Arkance check always runs.
        /// </summary>
        public static void StartIfValid(Action startProtected, Action checkArkanceLicencing, ILicenceManager arkanceLicenceManager)
        {
            StartIfValid(startProtected, null, checkArkanceLicencing, arkanceLicenceManager);
        }

        /// <summary>
        /// Starts the tool only if either licence source accepts it. Every exception, including one
        /// thrown by the tool, is shown through ExceptionHandler and never reaches the caller.
        /// </summary>
        public static void StartIfValid(Action startProtected, Action checkSoftwarePotentialLicencing, Action checkArkanceLicencing, ILicenceManager arkanceLicenceManager)
        {
            try
            {
                // A null first check counts as unlicensed rather than failing.
                bool licensed = Licenses.IsSpLicenceValid(checkSoftwarePotentialLicencing);
                if (!licensed)
                {
                    try
                    {
                        checkArkanceLicencing.Invoke();
                    }
                    catch (LicenceException)
                    {
                        // Shown only for a LicenceException. Any other exception skips the dialog,
                        // passes through the finally block and reaches the outer handler.
                        WindowLicenceBox.Show(arkanceLicenceManager);
                    }
                    finally
                    {
                        // Read in finally so the state after the dialog decides the outcome,
                        // whether the check threw or not. A check that returns without throwing
                        // still needs the manager state to be Good.
                        licensed = arkanceLicenceManager.LicenceState == LicenceState.Good;
                    }
                }

                if (licensed)
                {
                    // Runs inside the outer try, so an error thrown by the tool is also shown by
                    // ExceptionHandler.
                    startProtected.Invoke();
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Show(exception);
            }
        }
    }
}
