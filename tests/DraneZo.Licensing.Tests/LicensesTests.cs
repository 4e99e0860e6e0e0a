using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Arkance.Licence.Common.Licence;
using DraneZo.Licensing;
using LicenceService;
using Sp.Agent.Execution;
using Xunit;

namespace DraneZo.Licensing.Tests
{
    // The licence service stand-in listens on one fixed pipe, so these tests do not run in parallel.
    [Collection("licence service")]
    public class LicensesTests
    {
        private const string NoLicenceMessage = "You don't have a license for this feature. Please check your Licensing Status.";

        [Fact]
        public void CheckAsksTheServiceForTheFeatureAndThrowsWhenRefused()
        {
            using var service = new LicenceServiceStandIn();

            Assert.ThrowsAny<Exception>(() => Licenses.CheckForBimTreeLicense());

            Assert.Equal(new[] { "/licenses/BIM Tree" }, service.AskedPaths);
        }

        [Fact]
        public void CheckThrowsWhenNoServiceAnswers()
        {
            Assert.ThrowsAny<Exception>(() => Licenses.CheckForSortMarkLicense());
        }

        [Fact]
        public void LaunchProtectedToolStopsTheToolAtItsRefusedCheckAndShowsTheMessage()
        {
            using var service = new LicenceServiceStandIn();
            var messages = new List<string>();
            bool ranPastCheck = false;

            Licenses.LaunchProtectedTool(() => { Licenses.CheckForExcel2RLicense(); ranPastCheck = true; }, messages.Add);
            bool started = Licenses.LaunchProtectedTool(() => { Licenses.CheckForExcel2RLicense(); return true; }, messages.Add);

            Assert.False(ranPastCheck);
            Assert.False(started);
            Assert.Equal(new[] { NoLicenceMessage, NoLicenceMessage }, messages);
        }

        [Fact]
        public void LaunchProtectedToolRunsALicensedToolAndToleratesNullArguments()
        {
            bool ran = false;

            Licenses.LaunchProtectedTool(() => { ran = true; }, null);
            Licenses.LaunchProtectedTool((Action)null, m => throw new Exception("no message expected"));

            Assert.True(ran);
            Assert.True(Licenses.LaunchProtectedTool(() => false, null));
            Assert.False(Licenses.LaunchProtectedTool((Func<bool>)null, null));
            // A licence failure with no callback passes silently.
            Assert.False(Licenses.LaunchProtectedTool(() => throw new NotLicensedException("no"), null));
        }

        [Fact]
        public void LaunchProtectedToolLetsOtherExceptionsThrough()
        {
            Assert.Throws<InvalidOperationException>(() => Licenses.LaunchProtectedTool(() => throw new InvalidOperationException(), null));
        }

        [Fact]
        public void IsSpLicenceValidIsFalseForNoCheckAndForARefusedCheck()
        {
            Assert.False(Licenses.IsSpLicenceValid(null));
            Assert.False(Licenses.IsSpLicenceValid(() => throw new NotLicensedException("no")));
            Assert.False(Licenses.IsSpLicenceValid(Licenses.CheckForRoofLicense));
        }

        [Fact]
        public void ActivationKeysAreTheLicFileNamesOfTheFixedFolder()
        {
            string previous = Environment.CurrentDirectory;
            string root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // On this machine the Windows path is relative, so it is made under a temporary
                // current directory.
                Environment.CurrentDirectory = root;
                Assert.Empty(Licenses.GetLicensesActivationKeys());

                string folder = Path.Combine(root, "C:/ProgramData/PELRELIA/TOOLS 4 BIM/2025/7df28314080669d843d6b87e1a80448963efec10");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "KEY-1.lic"), "");
                File.WriteAllText(Path.Combine(folder, "KEY-2.lic"), "");
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "");

                var keys = Licenses.GetLicensesActivationKeys();
                keys.Sort();
                Assert.Equal(new[] { "KEY-1", "KEY-2" }, keys);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                Directory.Delete(root, true);
            }
        }
    }

    [Collection("licence service")]
    public class LicencingValidationTests
    {
        private static string CaptureError(Action action)
        {
            var previous = Console.Error;
            var error = new StringWriter();
            Console.SetError(error);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(previous);
            }
            return error.ToString();
        }

        [Fact]
        public void FallsBackToTheSecondSourceWhichShowsTheLicenceBoxAndRefuses()
        {
            using var service = new LicenceServiceStandIn();
            var manager = new RefusingLicenceManager();
            bool started = false;

            string shown = CaptureError(() => LicencingValidation.StartIfValid(() => started = true, Licenses.CheckForBimTreeLicense, manager.Check, manager));
            string shownWithoutFirst = CaptureError(() => LicencingValidation.StartIfValid(() => started = true, manager.Check, manager));

            Assert.False(started);
            Assert.Contains("Licence: NotActivated", shown);
            Assert.Contains("Licence: NotActivated", shownWithoutFirst);
        }

        [Fact]
        public void ASecondCheckThatPassesStillNeedsAGoodManagerState()
        {
            var manager = new RefusingLicenceManager();
            bool started = false;

            string shown = CaptureError(() => LicencingValidation.StartIfValid(() => started = true, () => { }, manager));

            Assert.False(started);
            Assert.Equal("", shown);
        }

        [Fact]
        public void EveryOtherExceptionGoesToTheExceptionHandler()
        {
            var manager = new RefusingLicenceManager();

            string fromCheck = CaptureError(() => LicencingValidation.StartIfValid(() => { }, () => throw new InvalidOperationException("check broke"), manager));

            Assert.Contains("check broke", fromCheck);
            Assert.DoesNotContain("Licence:", fromCheck);
        }
    }
}
