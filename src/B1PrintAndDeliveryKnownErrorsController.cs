/*
 * Defines the print-and-delivery catalogue of three entries. Each entry matches error text from
 * saving a report to a file or from running a conditional-action SQL. Each solution's help link is
 * built from MoreInfoBase. The constructor fixes the versioned file path, and CreateKnownErrors
 * builds new entries on each call.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class B1PrintAndDeliveryKnownErrorsController : IKnownErrorController
    {
        /// <summary>
        /// Each solution appends its page name directly to this value, so the trailing slash must
        /// stay for the page name to form its own path segment.
        /// </summary>
        private const string MoreInfoBase = "http://www.vendor.example/Link/";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public B1PrintAndDeliveryKnownErrorsController(string directoryPath)
        {
            Version = "V1";
            // Produces "V1_B1PrintAndDeliveryErrors.json", which Path.Combine then joins to the
            // folder.
            FileName = Version + "_B1PrintAndDeliveryErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();
            knownErrors.Add(CreateFilePermissionKnownError());

            knownErrors.Add(CreateInvalidFilepathKnownError());

            knownErrors.Add(CreateConditionalActionSqlKnownError());

            return knownErrors;
        }

        private KnownError.Model.KnownError CreateInvalidFilepathKnownError()
        {
            var knownError = new KnownError.Model.KnownError("c7d08abc-71a3-49a1-a899-cd63c54ce68d");
            // Two separate causes cover both a badly formed path and a path whose folder cannot be
            // found.
            knownError.AddCause(new Cause("The given path's format is not supported"));
            knownError.AddCause(new Cause("Could not find a part of the path"));
            knownError.AddSolution(new Solution("Invalid filepath", "Check path of used 'Report Action: Save' that it is a valid File Path", MoreInfoBase + "ErrorInvalidFilePath"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateFilePermissionKnownError()
        {
            var knownError = new KnownError.Model.KnownError("745e7c7e-5ebe-4e95-9fc0-f562dfcafe19");
            // The pattern keeps the fixed words on both sides and puts ".*" where the denied path,
            // which differs in every message, appears. It is passed with the Wildcard compare
            // type.
            knownError.AddCause(new Cause(@"Access to the path .* is denied", CompareType.Wildcard));
            knownError.AddSolution(new Solution("File Permission error", "Check path of used 'Report Action: Save' that the user have access to it", MoreInfoBase + "ErrorAccessToFileDenied"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateConditionalActionSqlKnownError()
        {
            var knownError = new KnownError.Model.KnownError("c8c3ffb6-c34d-46d3-9b5e-9c888e666699");
            // Uses the same approach, with ".*" standing in for the text between "Conditional
            // Action" and "Report Action SQL".
            knownError.AddCause(new Cause(@"Failed to execute Conditional Action .* Report Action SQL", CompareType.Wildcard));
            knownError.AddSolution(new Solution("Incorrectly written Conditional Action SQL", "Check that the SQL in your Conditional Action is written correctly", MoreInfoBase + "ConditionalActionSql"));
            return knownError;
        }
    }
}
