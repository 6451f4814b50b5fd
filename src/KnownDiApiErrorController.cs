/*
 * Builds the in-memory catalogue of DI-API connection and login errors, along with a versioned
 * JSON file name and that file's path under a directory the caller supplies. The constructor sets
 * Version, FileName and FilePath once. CreateKnownErrors declares each possible cause and remedy
 * as a Solution, then attaches lists of them to error codes through CreateKnownError. Each
 * KnownError gets a fixed GUID string as its id, the error code text as its single cause, and a
 * help-article link that CreateKnownError writes onto its own copy of every Solution it adds.
 * Nothing here reads or writes the file; the path is only computed.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    /// <summary>
    /// All three properties are get-only and are set only in the constructor, so an instance's file
    /// location never changes after creation.
    /// </summary>
    public class KnownDiApiErrorController : KnownError.IKnownErrorController
    {
        /// <summary>
        /// Version is the prefix of FileName, so changing "V1" also renames the file that FilePath
        /// points to.
        /// </summary>
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        /// <summary>
        /// Path.Combine throws ArgumentNullException when directoryPath is null. An empty
        /// directoryPath leaves FilePath as the bare file name.
        /// </summary>
        public KnownDiApiErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_KnownDiApiErrors.json";
            // Example: directoryPath "C:\Data" gives FileName "V1_KnownDiApiErrors.json" and
            // FilePath "C:\Data\V1_KnownDiApiErrors.json". Path.Combine adds the separator only
            // when directoryPath does not already end with one.
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Returns a new list on every call, holding fifteen errors in the order they are added
        /// below. Each Solution is created once per call, and the same instance is passed to
        /// several errors; for example, tomcatProblem goes into the -10, -132, -4008 and -8037
        /// entries. Each error adds its own copy of it, carrying that error's link.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            // The four Solution arguments are, in order: the DatabaseType the remedy applies to, a
            // short title, the explanation of the cause, and the steps to take. No help link is
            // given here; CreateKnownError fills it in later.
            var mssqlConnectionInfo =
                new Solution(
                    DatabaseType.ALL,
                    "Wrong database type used",
                    "When defining the Server connection you are also defining the Database Type (Example MSSQL2014, MSSQL2106 or HANA). If you choose the wrong type or you have after setup upgrades SQL server you will get this error.",
                    "Re-run the server component and check that the Database Type matches the real database.");

            // Tagged DatabaseType.MSSQL, while most remedies in this method use DatabaseType.ALL.
            var mssqlClientInstalled =
                new Solution(
                    DatabaseType.MSSQL,
                    "Missing MSSQL Native Client",
                    "In order to connect to MSSQL Server DI-API need some Windows Drivers called SQL Server Native Client. If these are not installed you can get this error.",
                    "Please install the SQL Server Native Client that matches the SQL server type you are using.");

            var mssqlPortOpen =
                new Solution(
                    DatabaseType.MSSQL,
                    "SQL Server port not open",
                    "In order to connect to MSSQL Server DI-API need to have access to it in the Firewall.",
                    "Please on the SQL server open Firewall Inbound Port 1433 (Default SQL Server Port) [Elderix cannot help with firewall related issues beyond this text].");

            var mssqlVersion =
                new Solution(
                    DatabaseType.ALL,
                    "Too old software",
                    "If you run a version of the software that was released prior to the SAP Version that began supporting you Database type you can get this error.",
                    "Ask your SAP Partner what version support your Database Version.");

            var mssqlWrongSchemaCasing =
                new Solution(
                    DatabaseType.ALL,
                    "Incorrect Database Casing",
                    "SAP Database names are case-sensitive so if your database is called 'SboDemoUS' you change the name of it to example 'SboDEMOus' (different casing) you can get this error from the DI-API.",
                    "Re-run the server component so it can know the new database name.");

            var wrongSldServerMixUp =
                new Solution(
                    DatabaseType.ALL,
                    "IP Address vs Servername mix",
                    "As server name, you have entered an IP Address but in the SAP System Landscape Directory (SLD) it is entered with a given name (or vice versa).",
                    "Log into the SLD and note down the method used (IP or given name). Then re-run the server-component and enter the server name in exactly the same manner as SLD.");

            var sapPasswordExpired =
                new Solution(
                    DatabaseType.ALL,
                    "SAP Password expired",
                    "The password of the SAP user you try to log in with has expired (or is marked to change the password on next login)",
                    "Please log into to the B1 Client using the password so you can change the password. Then enter the new password in the server-component");

            var sapUserLocked =
                new Solution(
                    DatabaseType.ALL,
                    "SAP User Locked",
                    "The SAP user you try to log in with is locked (Done on purpose or too many wrong Password attempts)",
                    "Please log into to the B1 Client and under Administration > Setup > General > Users find the user and mark them as not locked. Then try again in the server-component");

            var sapLicenseMissing =
                new Solution(
                    DatabaseType.ALL,
                    "No SAP License",
                    "The SAP user you try to log in with is not assigned an SAP License",
                    "Please log into to the B1 Client and under Administration > License > License Administration assign a license to the user");

            var serverNameIncorrect =
                new Solution(
                    DatabaseType.ALL,
                    "Wrong Servername",
                    "Server name of where the SAP Server Tools are installed is incorrect (most often cause of this is rename of the server).",
                    "Re-run the server component so it can know the new Server name.");

            // Shared by the -129 entry, where it is the only remedy, and the -4009 entry, where it
            // comes first.
            var firewallPortsSldClientNotOpen =
                new Solution(
                    DatabaseType.ALL,
                    "Firewall Ports not opened (SLD)",
                    "In order for the DI-API to communicate it requires certain inbound Firewall ports to be open.",
                    "In the firewall that host the 'SAP Server Tools' open inbound firewall ports 30000, 30010 and 40000 [Elderix cannot help with firewall related issues beyond this text].");

            var wrongUsernamePassword =
                new Solution(
                    DatabaseType.ALL,
                    "Wrong username/password",
                    "You entered a wrong SAP username and/or Password (or the user do not exist anymore).",
                    "Re-run server-component and double-check that user exists and username/password is entered in the right casing (if in doubt try and log into the SAP B1 Client with the same credentials).");

            // Listed alone for -226, and second, after the firewall remedy, for -4009.
            var wrongLocalMachineConfig =
                new Solution(
                    DatabaseType.ALL,
                    "Misconfigured b1-local-machine.xml file",
                    "You DI-API installation have a misconfiguration in it's 'b1-local-machine.xml' file on the machine that runs the Server-component.",
                    "Log into the System Landscape Directory (SLD) and once logged in, notice the URL (Example: https://myServer:40000/ControlCenter/). Now go to folder 'C:\\Program Files (x86)\\SAP\\SAP Business One DI API\\Conf' and edit 'b1-local-machine.xml' to have the same server and port as the previous noticed URL (Example: https://myServer:40000) [NB: SLD in some setups use port 40000 instead of 30010].");

            // Tagged DatabaseType.HANA.
            var hanaMissingServerPort =
                new Solution(
                    DatabaseType.HANA,
                    "Server port not defined",
                    "HANA Only: When you enter the server name for a HANA System you need to include the port (normally 30015).",
                    "Re-enter the server name with the port in the server component.");

            var serverWrongCasing =
                new Solution(
                    DatabaseType.ALL,
                    "Server name casing wrong",
                    "When you enter the server name for a system the server name is case-sensitive.",
                    "Double-check that you have the right server name casing (should be the same casing as in the SLD).");

            var windowsServiceSldClientNotRunning =
                new Solution(
                    DatabaseType.ALL,
                    "Windows Service \"SAP Business One Server Tools Service\" is not running",
                    "This service runs the SLD, and if not running you can't connect to the SLD",
                    "Check Windows Services that the service is running on the machine running the server-component");

            var tomcatProblem =
                new Solution(
                    DatabaseType.ALL,
                    "Wrong configuration of Tomcat Server",
                    "This is due to a mis-configuration of the Apache Tomcat Server.",
                    "Please see SAP note: https://launchpad.support.sap.com/#/notes/2526992 on how to fix it");

            // The second HANA-tagged remedy; it appears only in the -119 entry.
            var missingHanaDriver =
                new Solution(
                    DatabaseType.HANA,
                    "HANA driver missing",
                    "In order to connect to a HANA system you need to install the HANA ODBC drivers",
                    "Install the HANA ODBC drivers the same way you would for the B1 Client");

            // Each call passes the error id, the error code text used as the cause, the help
            // article link, and then the remedies in the order they should be listed. The -10,
            // -132 and -4008 entries reuse the same eight remedies in the same order.
            knownErrors.Add(CreateKnownError("0c01f4f0-633d-43c3-967d-5f892f3dbca8", "-10", "https://support.helpcenter.example/hc/en-us/articles/360021619554",
                mssqlWrongSchemaCasing, wrongSldServerMixUp, serverNameIncorrect, wrongUsernamePassword, windowsServiceSldClientNotRunning, tomcatProblem, serverWrongCasing, hanaMissingServerPort));
            knownErrors.Add(CreateKnownError("88d82c21-fe7e-490d-9008-30737acb1637", "-111", "https://support.helpcenter.example/hc/en-us/articles/360021808593",
                mssqlConnectionInfo, mssqlVersion, mssqlClientInstalled, mssqlPortOpen));
            knownErrors.Add(CreateKnownError("5c220174-03f2-4fec-838c-66eadc2e39ad", "-119", "https://support.helpcenter.example/hc/en-us/articles/360021808513",
                mssqlConnectionInfo, mssqlVersion, missingHanaDriver, mssqlClientInstalled, mssqlPortOpen));
            // An error code with a single likely cause gets a one-element remedy list, as -129
            // does here.
            knownErrors.Add(CreateKnownError("06da01d2-ebae-4d16-9ea8-ff56bb75b6ae", "-129", "https://support.helpcenter.example/hc/en-us/articles/360021810153",
                firewallPortsSldClientNotOpen));
            knownErrors.Add(CreateKnownError("44bea05c-f7c1-4521-ae3a-6efa579c2301", "-132", "https://support.helpcenter.example/hc/en-us/articles/360021618114",
                mssqlWrongSchemaCasing, wrongSldServerMixUp, serverNameIncorrect, wrongUsernamePassword, windowsServiceSldClientNotRunning, tomcatProblem, serverWrongCasing, hanaMissingServerPort));
            knownErrors.Add(CreateKnownError("a6567be9-bc9e-4d72-b615-e4894652cef2", "-226", "https://support.helpcenter.example/hc/en-us/articles/360021809133",
                wrongLocalMachineConfig));
            // The -10, -315 and -4001 entries all point to the same help article.
            knownErrors.Add(CreateKnownError("8241f276-da88-4100-b395-ec33eff7cbe4", "-315", "https://support.helpcenter.example/hc/en-us/articles/360021619554",
                serverWrongCasing));
            knownErrors.Add(CreateKnownError("8b970e36-45eb-445a-bf6b-9948662533ee", "-4001", "https://support.helpcenter.example/hc/en-us/articles/360021619554",
                wrongSldServerMixUp, serverNameIncorrect, mssqlWrongSchemaCasing));
            knownErrors.Add(CreateKnownError("5b935282-c9a4-47ed-995e-86d1624c1147", "-4008", "https://support.helpcenter.example/hc/en-us/articles/360021809273",
                mssqlWrongSchemaCasing, wrongSldServerMixUp, serverNameIncorrect, wrongUsernamePassword, windowsServiceSldClientNotRunning, tomcatProblem, serverWrongCasing, hanaMissingServerPort));
            knownErrors.Add(CreateKnownError("30419ec6-2bbd-4eda-ac42-3b6f3f5940fc", "-4009", "https://support.helpcenter.example/hc/en-us/articles/360021809093",
                firewallPortsSldClientNotOpen, wrongLocalMachineConfig));
            // The -8024 and -100000055 entries both offer only the locked-user remedy, each with
            // its own help article.
            knownErrors.Add(CreateKnownError("bd1574e9-af52-42d1-bb51-ad0ea04e4a6f", "-8024", "https://support.helpcenter.example/hc/en-us/articles/360021618794",
                sapUserLocked));
            knownErrors.Add(CreateKnownError("9c9e5d50-e2e9-4740-a2af-29e95c15524c", "-8025", "https://support.helpcenter.example/hc/en-us/articles/360021618774",
                sapPasswordExpired));
            knownErrors.Add(CreateKnownError("bded07b7-a6a7-47f5-8461-84eecbc8ee19", "-8037", "https://support.helpcenter.example/hc/en-us/articles/360027154394",
                tomcatProblem));
            knownErrors.Add(CreateKnownError("aa42f1be-487b-4f83-ac3f-e069d3916e66", "-100000048", "https://support.helpcenter.example/hc/en-us/articles/360021808193",
                sapLicenseMissing));
            knownErrors.Add(CreateKnownError("5d5c691d-8ad7-46c8-be9a-73a8a952ac32", "-100000055", "https://support.helpcenter.example/hc/en-us/articles/360021618934",
                sapUserLocked));

            // Only the caller holds the returned list; the class keeps no reference to it.
            return knownErrors;
        }

        /// <summary>
        /// Wraps one error code into a KnownError. The id goes to the constructor, the code becomes
        /// a single Cause marked CompareType.CONTAINS, and the given Solutions are added in
        /// argument order. With no solutions the params array is empty, and the error carries only
        /// its cause.
        /// </summary>
        private KnownError.Model.KnownError CreateKnownError(string id, string cause, string moreInfo,
            params Solution[] solutions)
        {
            var knownError = new KnownError.Model.KnownError(id);
            knownError.AddCause(new Cause(cause, CompareType.CONTAINS));

            foreach (var solution in solutions)
            {
                // Each error gets its own copy of the Solution carrying its own link, because the
                // four-argument Solution constructor used above takes no link and a Solution may
                // be shared with other errors.
                knownError.AddSolution(new Solution(solution.DatabaseType, solution.Title,
                    solution.Description, solution.Text, moreInfo));
            }

            return knownError;
        }
    }
}
