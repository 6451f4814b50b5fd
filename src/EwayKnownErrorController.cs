/*
 * Holds the location of the eWAY catalogue's versioned JSON file and returns an empty list of
 * known errors. The constructor sets the path once.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class EwayKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "8fdeb12e-44d1-4805-beb1-94b72b89a804";


        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public EwayKnownErrorController(string directoryPath)
        {
            Version = "V1";
            // Version is the file-name prefix, giving "V1_EwayKnownErrors.json" inside the given
            // folder.
            FileName = Version + "_EwayKnownErrors.json";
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
