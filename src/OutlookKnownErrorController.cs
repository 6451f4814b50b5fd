/*
 * Builds the catalogue of Outlook interop errors, with a versioned JSON file name and its path
 * under a supplied directory. CreateKnownErrors adds seven entries, most of them through
 * CreateKnownError. That helper makes one cause and one remedy and can append a shared
 * Office-repair remedy. Entry 5 has its own builder because it carries two remedies with different
 * links. Every id is BaseId with the entry number appended.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class OutlookKnownErrorController : KnownError.IKnownErrorController
    {
        /// <summary>
        /// Ids are built by string concatenation, so entry 5's id is BaseId followed by "5". The
        /// numbers passed in must stay distinct for the ids to stay unique.
        /// </summary>
        private const string BaseId = "8ef1ec6f-63a9-4fc9-a0de-3e5fe7537eb2";
        /// <summary>
        /// The section link used by every remedy in this file except the missing-permissions one in
        /// CreateMissingInteropFileKnownError.
        /// </summary>
        private const string MoreInfo = "https://support.helpcenter.example/hc/en-us/sections/360004697113-SMTP-Outlook-and-Microsoft-Exchange-Errors";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public OutlookKnownErrorController(string directoryPath)
        {
            // Prefixes FileName; FilePath is directoryPath joined to "V1_KnownOutlookErrors.json"
            // with Path.Combine, which throws if directoryPath is null.
            Version = "V1";
            FileName = Version + "_KnownOutlookErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Returns a new list on every call. Entries 1, 2, 6 and 7 pass true, so they also offer
        /// the repair remedy; entries 3 and 4 get only their own remedy.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            // Known Error 1
            knownErrors.Add(CreateKnownError(1,
                "A Microsoft Software Installer error was encountered. (Exception from HRESULT: 0x80004023)",
                "Outlook 2010 64-Bit Bug",
                "Search 'Outlook A Microsoft Software Installer error was encountered. (Exception from HRESULT: 0x80004023)' on Google to see possible reasons and workarounds",
                MoreInfo,
                true));

            // Known Error 2
            knownErrors.Add(CreateKnownError(2,
                "HRESULT: 0x80029C4A (TYPE_E_CANTLOADLIBRARY))",
                "Outlook has been downgraded",
                "Search Google for 'Outlook HRESULT: 0x80029C4A (TYPE_E_CANTLOADLIBRARY))' and follow RegEdit instructions",
                MoreInfo,
                true));

            // Known Error 3
            knownErrors.Add(CreateKnownError(3,
                "There must be at least one name or contact group in the To, Cc, or Bcc box",
                "Send via Outlook direct without an email address",
                "Make sure that your Report Action is set to always use a configuration that have an email address, or use Save as Draft feature that allow no email during generation",
                MoreInfo));

            // Known Error 4
            knownErrors.Add(CreateKnownError(4,
                "Runtime.InteropServices.COMException (0x80020009)",
                "Unknown error message from Outlook API",
                "Search 'Outlook Runtime.InteropServices.COMException (0x80020009)' to see the various fixes for this issue",
                MoreInfo));

            // Known Error 5
            knownErrors.Add(CreateMissingInteropFileKnownError(5));

            // Known Error 6
            knownErrors.Add(CreateKnownError(6,
                "HRESULT: 0x80040154 (REGDB_E_CLASSNOTREG)",
                "Outlook not Installed",
                "Install Outlook on the same machine running the B1 Client (Can't be accessed through, RDP, Citrix or Remote App)",
                MoreInfo,
                true));

            // Known Error 7
            knownErrors.Add(CreateKnownError(7,
                "HRESULT: 0x80004002 (E_NOINTERFACE)",
                "Outlook installation is corrupt",
                "Go to Windows > Control Panel > Programs and Features and Make a repair on the Office Installation",
                MoreInfo,
                true));

            return knownErrors;
        }

        /// <summary>
        /// Builds entry 5 separately because its two remedies need different links: the first uses
        /// MoreInfo and the second its own article. The cause is the assembly-load message text for
        /// the Outlook interop version named in the string.
        /// </summary>
        private KnownError.Model.KnownError CreateMissingInteropFileKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("Could not load file or assembly 'Microsoft.Office.Interop.Outlook, Version=12.0.0.0", CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                ("Too old Outlook version",
                "Please install Outlook 2010 or higher",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("Missing permissions",
                "Run Outlook as administrator to test, if working and give correct permissions",
                "https://support.helpcenter.example/hc/en-us/articles/360025526913-Outlook-Error-Could-not-load-file-or-assembly-Microsoft-Office-Interop-Outlook-Version-12-0-0-0"));

            return knownError;
        }

        /// <summary>
        /// Creates one cause marked CompareType.CONTAINS and one remedy from reason, solution and
        /// moreInfo. When includeRepairOutlookSolution is true, a second, fixed repair remedy
        /// follows. Because the flag defaults to false, callers that omit it get a single remedy.
        /// </summary>
        private KnownError.Model.KnownError CreateKnownError(int id, string cause, string reason, string solution, string moreInfo, bool includeRepairOutlookSolution = false)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause(cause, CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                (reason,
                solution,
                moreInfo));

            if(includeRepairOutlookSolution)
            {
                // The repair remedy always uses the MoreInfo constant rather than the moreInfo
                // argument, and it always comes after the main remedy.
                knownError.AddSolution(new Solution
                    ("Outlook installation is corrupt",
                    "Try to repair the Microsoft Office installation on the machine",
                    MoreInfo));
            }


            return knownError;
        }
    }
}
