/*
 * Supplies a versioned JSON file name, and its path under a given directory, for another card
 * provider's known errors. Its CreateKnownErrors returns no entries.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class ProPayKnownErrorController : KnownError.IKnownErrorController
    {
        private const string BaseId = "4da85ddb-a7b0-445a-9e23-57185ef67d22";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public ProPayKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_ProPayKnownErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Each call returns a new empty list rather than null, so callers can iterate without
        /// checking.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            return knownErrors;
        }
    }
}
