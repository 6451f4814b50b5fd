/*
 * Supplies a versioned JSON file name, and its path under a given directory, for a card provider's
 * known errors. Its CreateKnownErrors returns a list with no entries.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class MonerisKnownErrorController : KnownError.IKnownErrorController
    {
        private const string BaseId = "02863846-d62b-41ea-a0b3-c9312aa96dcc";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public MonerisKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_MonerisKnownErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Builds a new empty list on every call, so callers get zero entries but never null.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            return knownErrors;
        }
    }
}
