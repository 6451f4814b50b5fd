/*
 * Builds the Cybersource catalogue of two entries. Each entry matches a numeric code text and
 * pairs it with a short suggestion. Ids are BaseId with the given number appended, and
 * CreateKnownErrors sets those numbers to 1 and 2.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class CybersourceKnownErrorController : IKnownErrorController
    {
        private const string BaseId = "27985c16-9ac8-4b79-abbe-84f7adefa318";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public CybersourceKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_CybersourceKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();
            // The number passed here becomes the id suffix, so BaseId + 1 is the GUID text
            // followed directly by "1". Passing the same number twice would give two entries the
            // same id.
            knownErrors.Add(CreateFillOutAllRequiredFieldsKnownError(1));
            knownErrors.Add(CreateOneOrMoreFieldsContainInvalidValuesError(2));

            return knownErrors;
        }

        private KnownError.Model.KnownError CreateFillOutAllRequiredFieldsKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.Causes.Add(new Cause("101"));
            // The empty string sits where the Authorize.Net entries pass the error description, so
            // this solution carries only the title and the suggestion text.
            knownError.Solutions.Add(new Solution(DatabaseType.SQL, "Some required fields were not properly filled in", "", "Fill in any required fields that haven't yet been filled in", "ToDo RGA"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateOneOrMoreFieldsContainInvalidValuesError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.Causes.Add(new Cause("102"));
            knownError.Solutions.Add(new Solution(DatabaseType.SQL,"One or more fields in the request contains invalid data", "", "Ensure you enter the corect data in the fields", "ToDo RGA"));
            return knownError;
        }
    }
}
