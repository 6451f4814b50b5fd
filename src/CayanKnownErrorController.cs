/*
 * Holds the location of the Cayan catalogue's versioned JSON file and returns an empty list of
 * known errors. The constructor sets the path once.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class CayanKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "b3449e42-4de1-44ce-998f-fcb28d8208be";


        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public CayanKnownErrorController(string directoryPath)
        {
            Version = "V1";
            // Version is the file-name prefix, giving "V1_CayanKnownErrors.json" inside the given
            // folder.
            FileName = Version + "_CayanKnownErrors.json";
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
