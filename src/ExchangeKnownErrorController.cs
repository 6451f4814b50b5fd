/*
 * Builds the Exchange e-mail catalogue of three entries that share one help link: rejected
 * credentials, a wrongly entered server URL, and a general service request failure. The first two
 * entries are built in their own methods. The third uses CreateKnownError, a public helper that
 * makes an entry with one cause and one solution. The constructor fixes the versioned file path.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class ExchangeKnownErrorController : IKnownErrorController
    {
        /// <summary>
        /// All three solutions use this value, so every Exchange entry points to the same page.
        /// </summary>
        private const string MoreInfo = "http://www.vendor.example/Link/EmailErrors";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public ExchangeKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_KnownExchangeErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();
            knownErrors.Add(CreateExchangeTheRequestFailedKnownError());
            knownErrors.Add(CreateExchangeInvalidUrlKnownError());
            // Passes the exception type name as the only cause. The id, reason, solution text and
            // link go straight into the helper's single entry.
            knownErrors.Add(CreateKnownError("8ef1ec6f-63a9-4fb9-a0fe-3e5fe7537cd5",
                "Microsoft.Exchange.WebServices.Data.ServiceRequestException", "Invalid Exchange Configuration",
                "Check your Microsoft Exchange Configuration. Send a test email and if still not working contact your Exchange Provider", MoreInfo));

            return knownErrors;
        }

        private KnownError.Model.KnownError CreateExchangeTheRequestFailedKnownError()
        {
            var knownError = new KnownError.Model.KnownError("8ef1ec6f-63a9-4fc9-a0de-3e5fe7537cd5");
            // Both the 401 and the 404 responses lead to the credentials solution. The 404 text is
            // also a cause of the invalid-URL entry, so both entries list it.
            knownError.AddCause(new Cause("The request failed. The remote server returned an error: (401) Unauthorized."));
            knownError.AddCause(new Cause("The request failed. The remote server returned an error: (404) Not Found."));
            knownError.AddSolution(new Solution("Exchange - Missing/Incorrect/Not authorized Credentials", "In Report Action > Exchange Settings enter/update your credentials. If still not working please check with Exchange Provider if credentials are allowed to send via Exchange API", MoreInfo));
            return knownError;
        }

        private KnownError.Model.KnownError CreateExchangeInvalidUrlKnownError()
        {
            var knownError = new KnownError.Model.KnownError("8ef1ac6f-63e9-4fc9-a0de-3e5fe7537cd5");
            // Each message is a different symptom of a wrong server address, ranging from a URI
            // that cannot be parsed to a reply that is not valid XML.
            knownError.AddCause(new Cause("The request failed. The remote server returned an error: (404) Not Found."));
            knownError.AddCause(new Cause("Invalid URI: The format of the URI could not be determined"));
            knownError.AddCause(new Cause("The response received from the service didn't contain valid XML"));
            knownError.AddCause(new Cause("The request failed. The underlying connection was closed: An unexpected error occurred on a send"));
            knownError.AddSolution(new Solution("Exchange - Incorrectly entered Exchange Server URL", "In Report Action > Exchange Settings enter correct asmx url (Example Office 365 use https://outlook.office365.com/EWS/Exchange.asmx)", MoreInfo));
            return knownError;
        }

        /// <summary>
        /// Covers the common case of one cause and one solution. The cause is made with the
        /// one-argument Cause constructor, so it takes that constructor's compare type.
        /// </summary>
        public KnownError.Model.KnownError CreateKnownError(string id, string cause, string reason, string solution, string moreInfo, bool includeRepairOutlookSolution = false)
        {
            var knownError = new KnownError.Model.KnownError(id);
            knownError.AddCause(new Cause(cause));
            knownError.AddSolution(new Solution(reason,
                solution,
                moreInfo));
            return knownError;
        }
    }
}
