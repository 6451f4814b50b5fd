/*
 * Gives a card provider's known-error catalogue a versioned JSON file name and a path under the
 * supplied directory. CreateKnownErrors produces an empty list.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class SecureTradingKnownErrorController : KnownError.IKnownErrorController
    {
        private const string BaseId = "f0ee7ff8-ad13-443a-94e4-ce6d7daed512";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public SecureTradingKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_SecureTradingKnownErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Returns a new empty list on every call, so the catalogue has zero entries and is never
        /// null.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            return knownErrors;
        }
    }
}
