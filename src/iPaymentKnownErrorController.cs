/*
 * Holds the location of the iPayment catalogue's versioned JSON file and returns an empty list of
 * known errors. The constructor sets the path once.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class iPaymentKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "91b151de-b7e4-452f-9e83-31802da5c683";


        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public iPaymentKnownErrorController(string directoryPath)
        {
            Version = "V1";
            // Version is the file-name prefix, so the file is named "V1_iPaymentKnownErrors.json"
            // inside the given folder.
            FileName = Version + "_iPaymentKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Builds a new list on every call, so a caller can change it without affecting later
        /// calls.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            return knownErrors;
        }
    }
}
