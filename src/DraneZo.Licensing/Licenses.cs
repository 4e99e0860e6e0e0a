namespace DraneZo.Licensing
{
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.IO.Pipes;
    using System.Collections.Generic;
    using System.IO;
    using Sp.Agent.Execution;

    /// <summary>
    /// Licence checks for each tool. Each CheckFor...License method returns quietly when the
    /// feature is licensed and throws LicenseProxyException when it is not or when the service
    /// cannot be reached.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// Private, so callers outside this class cannot catch it by type. The Launch and
        /// IsSpLicenceValid methods here catch it and turn it into a message or false.
        /// </summary>
        private class LicenseProxyException : Exception
        {
            public LicenseProxyException() : base()
            { }
        }

        /// <summary>
        /// The string is the feature name sent to the licence service. It must match the service's
        /// name exactly, including spaces, case and symbols such as "+" or "&amp;".
        /// </summary>
        public static void CheckForCncExporterLicense() => CheckForLicenseWithProxy("CNC Exporter");

        public static void CheckForCncExporterLicenseWithoutProxy() { }

        public static void CheckForCncMetalExporterLicense() => CheckForLicenseWithProxy("CNC Metal Exporter");

        private static void CheckForCncMetalExporterLicenseWithoutProxy() { }

        public static void CheckForHundeggerBvxExporterLicense() => CheckForLicenseWithProxy("Hundegger BVX Exporter");

        public static void CheckForHundeggerBvxExporterLicenseWithoutProxy() { }

        public static void CheckForCutOpeningProLicense() => CheckForLicenseWithProxy("Cut Opening New");

        public static void CheckForCutOpeningProLicenseWithoutProxy() { }

        public static void CheckForExcel2RLicense() => CheckForLicenseWithProxy("Excel2R");

        public static void CheckForExcel2RLicenseWithoutProxy() { }

        public static void CheckForFabWindowLicense() => CheckForLicenseWithProxy("FABWindow");

        public static void CheckForFabWindowLicenseWithoutProxy() { }

        public static void CheckForSmartWindowLicense() => CheckForLicenseWithProxy("Smart Window");

        public static void CheckForSmartWindowLicenseWithoutProxy() { }

        public static void CheckForSmartAssembliesLicense() => CheckForLicenseWithProxy("Smart Assemblies");

        public static void CheckForSmartAssembliesLicenseWithoutProxy() { }

        public static void CheckForSmartHelpLicense() => CheckForLicenseWithProxy("SmartHelp");

        public static void CheckForSmartHelpLicenseWithoutProxy() { }

        public static void CheckForSmartBrowserLicense() => CheckForLicenseWithProxy("Smart Browser");

        public static void CheckForSmartBrowserLicenseWithoutProxy() { }

        public static void CheckForBimTreeLicense() => CheckForLicenseWithProxy("BIM Tree");

        public static void CheckForBimTreeLicenseWithoutProxy() { }

        public static void CheckForFloorPanelLayoutLicense() => CheckForLicenseWithProxy("Floor Panel Layout");

        public static void CheckForFloorPanelLayoutLicenseWithoutProxy() { }

        public static void CheckForPanelPackerLicense() => CheckForLicenseWithProxy("PanelPacker");

        public static void CheckForPanelPackerLicenseWithoutProxy() { }

        public static void CheckForBeamReinforcementLicense() => CheckForLicenseWithProxy("Beam Reinforcement");

        public static void CheckForBeamReinforcementLicenseWithoutProxy() { }

        public static void CheckForBuildingEnergyLicense() => CheckForLicenseWithProxy("Building Energy");

        public static void CheckForBuildingEnergyLicenseWithoutProxy() { }

        public static void CheckForWoodFramingCltLicense() => CheckForLicenseWithProxy("Wood Framing CLT");

        public static void CheckForWoodFramingCltLicenseWithoutProxy() { }

        public static void CheckForColumnReinforcementLicense() => CheckForLicenseWithProxy("Column Reinforcement");

        public static void CheckForColumnReinforcementLicenseWithoutProxy() { }

        public static void CheckForSmartDocumentationLicense() => CheckForLicenseWithProxy("Smart Documentation");

        public static void CheckForSmartDocumentationLicenseWithoutProxy() { }

        public static void CheckForDynamicLegendLicense() => CheckForLicenseWithProxy("Dynamic Legend");

        public static void CheckForDynamicLegendLicenseWithoutProxy() { }

        public static void CheckForFloorLicense() => CheckForLicenseWithProxy("Floor+");

        public static void CheckForFloorLicenseWithoutProxy() { }

        public static void CheckForInsertElementsLicense() => CheckForLicenseWithProxy("Insert Elements");

        public static void CheckForInsertElementsLicenseWithoutProxy() { }

        public static void CheckForRasManagerLicense() => CheckForLicenseWithProxy("RAS Manager");

        public static void CheckForRasManagerLicenseWithoutProxy() { }

        public static void CheckForRoofLicense() => CheckForLicenseWithProxy("Roof+");

        public static void CheckForRoofLicenseWithoutProxy() { }

        public static void CheckForSmartConnectionsLicense() => CheckForLicenseWithProxy("Smart Connections");

        public static void CheckForSmartConnectionsLicenseWithoutProxy() { }

        public static void CheckForSmartDiffusersLicense() => CheckForLicenseWithProxy("Smart Diffusers");

        public static void CheckForSmartDiffusersLicenseWithoutProxy() { }

        public static void CheckForSmartDimensionsLicense() => CheckForLicenseWithProxy("Smart Dimensions");

        public static void CheckForSmartDimensionsLicenseWithoutProxy() { }

        public static void CheckForSmartFloorsLicense() => CheckForLicenseWithProxy("Smart Floors");

        public static void CheckForSmartFloorsLicenseWithoutProxy() { }

        public static void CheckForSmartHangersLicense() => CheckForLicenseWithProxy("Smart Hangers");

        public static void CheckForSmartHangersLicenseWithoutProxy() { }

        public static void CheckForSmartSelectLicense() => CheckForLicenseWithProxy("Smart Select");

        public static void CheckForSmartSelectLicenseWithoutProxy() { }

        public static void CheckForSmartSheetsLicense() => CheckForLicenseWithProxy("Smart Sheets");

        public static void CheckForSmartSheetsLicenseWithoutProxy() { }

        public static void CheckForSmartSprinklersLicense() => CheckForLicenseWithProxy("Smart Sprinklers");

        public static void CheckForSmartSprinklersLicenseWithoutProxy() { }

        public static void CheckForSmartViewsLicense() => CheckForLicenseWithProxy("SmartViews");

        public static void CheckForSmartViewsLicenseWithoutProxy() { }

        public static void CheckForSmartWallsLicense() => CheckForLicenseWithProxy("Smart Walls");

        public static void CheckForSmartWallsLicenseWithoutProxy() { }

        public static void CheckForSortCopeLicense() => CheckForLicenseWithProxy("Sort & Cope");

        public static void CheckForSortCopeLicenseWithoutProxy() { }

        public static void CheckForSortMarkLicense() => CheckForLicenseWithProxy("Sort Mark");

        public static void CheckForSortMarkLicenseWithoutProxy() { }

        public static void CheckForUValueLicense() => CheckForLicenseWithProxy("U-Value");

        public static void CheckForUValueLicenseWithoutProxy() { }

        public static void CheckForWallLicense() => CheckForLicenseWithProxy("Wall+");

        public static void CheckForWallLicenseWithoutProxy() { }

        public static void CheckForWallReinforcementLicense() => CheckForLicenseWithProxy("Wall Reinforcement");

        public static void CheckForWallReinforcementLicenseWithoutProxy() { }

        public static void CheckForRoofPanelLayoutLicense() => CheckForLicenseWithProxy("Roof Panel Layout");

        public static void CheckForRoofPanelLayoutLicenseWithoutProxy() { }

        public static void CheckForRHeatingLicense() => CheckForLicenseWithProxy("R-Heating");

        public static void CheckForRHeatingLicenseWithoutProxy() { }

        public static void CheckForHundeggerBvx2PanelingExporterLicense() => CheckForLicenseWithProxy("Hundegger BVX2 Paneling Exporter");

        public static void CheckForHundeggerBvx2PanelingExporterLicenseWithoutProxy() { }

        public static void CheckForRandekExporterLicense() => CheckForLicenseWithProxy("Randek Exporter");

        public static void CheckForRandekExporterLicenseWithoutProxy() { }

        public static void CheckForWeinmannBtlxExporterLicense() => CheckForLicenseWithProxy("WEINMANN BTLx Exporter");

        public static void CheckForWeinmannBtlxExporterLicenseWithoutProxy() { }

        public static void CheckForWeinmannBtlExporterLicense() => CheckForLicenseWithProxy("WEINMANN BTL Exporter");

        public static void CheckForWeinmannBtlExporterLicenseWithoutProxy() { }

        public static void CheckForWeinmannBtlCltExporterLicense() => CheckForLicenseWithProxy("WEINMANN BTL CLT Exporter");

        public static void CheckForWeinmannBtlCltExporterLicenseWithoutProxy() { }

        public static void CheckForWeinmannWupExporterLicense() => CheckForLicenseWithProxy("WEINMANN WUP Exporter");

        public static void CheckForWeinmannWupExporterLicenseWithoutProxy() { }

        public static void CheckForWeinmannWupMetalExporterLicense() => CheckForLicenseWithProxy("WEINMANN WUP Metal Exporter");

        public static void CheckForWeinmannWupMetalExporterLicenseWithoutProxy() { }

        public static void CheckForRandekCdt4ExporterLicense() => CheckForLicenseWithProxy("Randek CDT4 Exporter");

        public static void CheckForRandekCdt4ExporterLicenseWithoutProxy() { }

        public static void CheckForEasyframeExporterLicense() => CheckForLicenseWithProxy("EasyFrame Exporter");

        public static void CheckForEasyframeExporterLicenseWithoutProxy() { }

        public static void CheckForEasyframeEzxExporterLicense() => CheckForLicenseWithProxy("EasyFrame EZX Exporter");

        public static void CheckForEasyframeEzxExporterLicenseWithoutProxy() { }

        public static void CheckForSpidaSsfExporterLicense() => CheckForLicenseWithProxy("Spida SSF Exporter");

        public static void CheckForSpidaSsfExporterLicenseWithoutProxy() { }

        public static void CheckForIn4HornetSawLicense() => CheckForLicenseWithProxy("iN4 Hornet Saw");

        public static void CheckForIn4HornetSawLicenseWithoutProxy() { }

        public static void CheckForMitekEhxExporterLicense() => CheckForLicenseWithProxy("Mitek EHX Exporter");

        public static void CheckForMitekEhxExporterLicenseWithoutProxy() { }

        public static void CheckForPostBeamFramingLicense() => CheckForLicenseWithProxy("Post Beam Framing");

        public static void CheckForPostBeamFramingLicenseWithoutProxy() { }

        public static void CheckForCutOpeningFreeLicense() => CheckForLicenseWithProxy("Cut Opening LT");

        public static void CheckForCutOpeningFreeLicenseWithoutProxy() { }

        public static void CheckForFloorMLicense() => CheckForLicenseWithProxy("Floor+M");

        public static void CheckForFloorMLicenseWithoutProxy() { }

        public static void CheckForFloorCLicense() => CheckForLicenseWithProxy("Floor+C");

        public static void CheckForFloorCLicenseWithoutProxy() { }

        public static void CheckForFloorLtLicense() => CheckForLicenseWithProxy("Floor+ LT");

        public static void CheckForFloorLtLicenseWithoutProxy() { }

        public static void CheckForFloorSipLicense() => CheckForLicenseWithProxy("Floor+ SIP");

        public static void CheckForFloorSipLicenseWithoutProxy() { }

        public static void CheckForRoofMLicense() => CheckForLicenseWithProxy("Roof+M");

        public static void CheckForRoofMLicenseWithoutProxy() { }

        public static void CheckForRoofMSandwichPanelsLicense() => CheckForLicenseWithProxy("Roof+M Sandwich Panels");

        public static void CheckForRoofMSandwichPanelsLicenseWithoutProxy() { }

        public static void CheckForRoofSipLicense() => CheckForLicenseWithProxy("Roof+ SIP");

        public static void CheckForRoofSipLicenseWithoutProxy() { }

        public static void CheckForSmartBrowserFreeLicense() => CheckForLicenseWithProxy("Smart Browser Free");

        public static void CheckForSmartBrowserFreeLicenseWithoutProxy() { }

        public static void CheckForSmartBrowserPowerLicense() => CheckForLicenseWithProxy("Smart Browser Power");

        public static void CheckForSmartBrowserPowerLicenseWithoutProxy() { }

        public static void CheckForSmartBrowserProLicense() => CheckForLicenseWithProxy("Smart Browser Pro");

        public static void CheckForSmartBrowserProLicenseWithoutProxy() { }

        public static void CheckForSmartBrowserSimpleLicense() => CheckForLicenseWithProxy("Smart Browser Simple");

        public static void CheckForSmartBrowserSimpleLicenseWithoutProxy() { }

        public static void CheckForLibraryManagerLicense() => CheckForLicenseWithProxy("Smart Browser Manage");

        public static void CheckForLibraryManagerLicenseWithoutProxy() { }

        public static void CheckForMepHangersNewLicense() => CheckForLicenseWithProxy("MEP Hangers New");

        public static void CheckForMepHangersNewLicenseWithoutProxy() { }

        public static void CheckForSmartviewsSipLicense() => CheckForLicenseWithProxy("SmartViews SIP");

        public static void CheckForSmartviewsSipLicenseWithoutProxy() { }

        public static void CheckForWallMLicense() => CheckForLicenseWithProxy("Wall+M");

        public static void CheckForWallMLicenseWithoutProxy() { }

        public static void CheckForWallLtLicense() => CheckForLicenseWithProxy("Wall+ LT");

        public static void CheckForWallLtLicenseWithoutProxy() { }

        public static void CheckForWallMRockzeroLicense() => CheckForLicenseWithProxy("Wall+M Rockzero");

        public static void CheckForWallMRockzeroLicenseWithoutProxy() { }

        public static void CheckForWallMSandwichPanelsLicense() => CheckForLicenseWithProxy("Wall+M Sandwich Panels");

        public static void CheckForWallMSandwichPanelsLicenseWithoutProxy() { }

        public static void CheckForWallSipLicense() => CheckForLicenseWithProxy("Wall+ SIP");

        public static void CheckForWallSipLicenseWithoutProxy() { }

        public static void CheckForWallOakLicense() => CheckForLicenseWithProxy("Wall+ OAK");

        public static void CheckForWallOakLicenseWithoutProxy() { }

        public static void CheckForWallMCurtainWallsLicense() => CheckForLicenseWithProxy("Wall+M Curtain Walls");

        public static void CheckForWallMCurtainWallsLicenseWithoutProxy() { }

        public static void CheckForWallMVentilatedLicense() => CheckForLicenseWithProxy("Wall+M Ventilated");

        public static void CheckForWallMVentilatedLicenseWithoutProxy() { }

        public static void CheckForTrussRtLicense() => CheckForLicenseWithProxy("Truss+RT");

        public static void CheckForTrussRtLicenseWithoutProxy() { }

        public static void CheckForTrussMLicense() => CheckForLicenseWithProxy("Truss+M");

        public static void CheckForTrussMLicenseWithoutProxy() { }

        public static void CheckForTrussLtLicense() => CheckForLicenseWithProxy("Truss+ LT");

        public static void CheckForTrussLtLicenseWithoutProxy() { }

        public static void CheckForRafterLicense() => CheckForLicenseWithProxy("Rafter+");

        public static void CheckForRafterLicenseWithoutProxy() { }

        public static void CheckForRafterMLicense() => CheckForLicenseWithProxy("Rafter+M");

        public static void CheckForRafterMLicenseWithoutProxy() { }

        public static void CheckForSmartCodeLicense() => CheckForLicenseWithProxy("SmartCode");

        public static void CheckForSmartCodeLicenseWithoutProxy() { }

        public static void CheckForSmartCoordinatesLicense() => CheckForLicenseWithProxy("SmartCoordinates");

        public static void CheckForSmartCoordinatesLicenseWithoutProxy() { }

        public static void CheckForSmartFilterLicense() => CheckForLicenseWithProxy("SmartFilter");

        public static void CheckForSmartFilterLicenseWithoutProxy() { }

        public static void CheckForSmartReviewLicense() => CheckForLicenseWithProxy("SmartReview");

        public static void CheckForSmartReviewLicenseWithoutProxy() { }

        /// <summary>
        /// Runs the tool only if the licence check inside it passes. Only licence failures are
        /// caught and reported through showMessage; other exceptions reach the caller. A null
        /// showMessage means the failure passes silently.
        /// </summary>
        public static void LaunchProtectedTool(Action startMethod, Action<string> showMessage)
        {
            try
            {
                // A null start action does nothing and reports nothing.
                if (startMethod == null)
                {
                    return;
                }

                VerifyStores();
                // The tool itself is expected to call its CheckFor...License method, so that
                // call's exception is caught here.
                startMethod();
            }
            catch (Exception e) when (e is NotLicensedException || e is LicenseProxyException)
            {
                showMessage?.Invoke("You don't have a license for this feature. Please check your Licensing Status.");
            }
        }

        /// <summary>
        /// Returns true when startMethod completes, even if it returns false, because its result is
        /// ignored. Returns false for a null action or a licence failure.
        /// </summary>
        public static bool LaunchProtectedTool(Func<bool> startMethod, Action<string> showMessage)
        {
            try
            {
                if (startMethod == null)
                {
                    return false;
                }

                VerifyStores();
                // The bool result is discarded; only an exception changes the return value.
                startMethod();
                return true;
            }
            catch (Exception e) when (e is NotLicensedException || e is LicenseProxyException)
            {
                showMessage?.Invoke("You don't have a license for this feature. Please check your Licensing Status.");
            }
            // Reached only after the licence message has been shown.
            return false;
        }

        /// <summary>
        /// Returns true only when checkLicence returns without a licence exception. Null or a
        /// licence failure gives false with no message. Other exceptions reach the caller.
        /// </summary>
        public static bool IsSpLicenceValid(Action checkLicence)
        {
            try
            {
                if (checkLicence == null)
                {
                    return false;
                }

                VerifyStores();
                checkLicence.Invoke();
                return true;
            }
            catch (Exception e) when (e is NotLicensedException || e is LicenseProxyException)
            {
            }
            return false;
        }

        private static void VerifyStores()
        {
        }

        /// <summary>
        /// Asks the local licence service over HTTP carried on a named pipe. Any failure, whether
        /// no pipe, a timeout, a non-success status or anything else, is rethrown as
        /// LicenseProxyException, so callers see only one outcome: not licensed.
        /// </summary>
        private static void CheckForLicenseWithProxy(string featureName)
        {
            try
            {
                // Replaces the TCP connection with the pipe. The host in the base address is then
                // used only to form the request, and nothing is sent over the network.
                var handler = new SocketsHttpHandler
                {
                    ConnectCallback = async (_, ct) =>
                    {
                        // "." is the local machine. The pipe name must match the one the service
                        // listens on, or every check fails.
                        var pipeClientStream = new NamedPipeClientStream(".", "a249f8ec06c94b24acc0053d3043e0d8-2025", PipeDirection.InOut, PipeOptions.None);
                        // Waits until ct is cancelled. The 5-second client timeout cancels ct, so
                        // a missing service ends the wait instead of blocking forever.
                        await pipeClientStream.ConnectAsync(ct);
                        return pipeClientStream;
                    }
                };
                using var client = new HttpClient(handler);
                // HttpClient needs an absolute URI even though the connect callback ignores it.
                client.BaseAddress = new Uri("http://localhost");
                // Covers the pipe connect and the response together. Past 5 seconds the call
                // throws, and that counts as unlicensed.
                client.Timeout = TimeSpan.FromSeconds(5);

                // .Result blocks the calling thread. When it fails it throws AggregateException,
                // which the bare catch absorbs. The feature name is appended without URL escaping,
                // so names with spaces, "+" or "&" reach the service in that raw form.
                using var response = client.GetAsync("/licenses/" + featureName).Result;
                // Any status outside 200-299 means not licensed.
                response.EnsureSuccessStatusCode();
            }
            catch
            {
                throw new LicenseProxyException();
            }
        }

        /// <summary>
        /// Lists the activation key names, which are the .lic file names without extension, from
        /// the fixed folder. A missing folder gives an empty list, not an error.
        /// </summary>
        public static List<string> GetLicensesActivationKeys()
        {
            string programDataDir = @"C:/ProgramData/PELRELIA/TOOLS 4 BIM/";
            string extensionId = @"7df28314080669d843d6b87e1a80448963efec10";
            // The year segment and the id are part of the path. A key stored under another year or
            // id is not listed.
            string path = programDataDir + "2025/" + extensionId;

            var files = new List<string>();
            if (Directory.Exists(path))
            {
                // Search is not recursive; only files directly in the folder are returned.
                files = Directory.GetFiles(path, "*.lic").Select(Path.GetFileName).ToList();
            }

            var filescleared = new List<string>();
            foreach (string file in files)
            {
                // Replace removes every ".lic" in the name, not just the ending. For example,
                // "a.lic.b.lic" becomes "a.b".
                string aaa = file.Replace(".lic", "");
                filescleared.Add(aaa);
            }
            return filescleared;

        }
    }
}
