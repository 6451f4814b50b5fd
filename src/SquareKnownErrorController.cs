/*
 * Supplies a versioned JSON file name, and its path under a given directory, for a card provider's
 * known errors. CreateKnownErrors returns an empty list.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class SquareKnownErrorController : KnownError.IKnownErrorController
    {
        private const string BaseId = "22b80a52-5ede-4a2e-82ef-661276e3efac";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public SquareKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_SquareKnownErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// A new empty list is built on every call, so callers always receive zero entries rather
        /// than null.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            return knownErrors;
        }
    }
}
