/*
 * Builds the Authorize.Net catalogue from one hand-written entry plus entries made from the
 * provider's published response codes, which are downloaded as JSON each time the catalogue is
 * built. CreateKnownErrors adds the hand-written entry first. It then passes the list to the
 * download step, which skips any code that a hand-written cause already names. Every entry id
 * starts with BaseId. The downloaded JSON is read into AuthorizeNetOnlineErrorEntry objects by
 * matching their lower-case key names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class AuthorizeNetKnownErrorController : IKnownErrorController
    {
        /// <summary>
        /// Shared id prefix. Hand-written entries append their number directly, while downloaded
        /// entries append a hyphen and the response code.
        /// </summary>
        private const string BaseId = "37c71ed0-bf04-4511-8ed4-597195b2c48b";


        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public AuthorizeNetKnownErrorController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_AuthorizeKnownErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            List<KnownError.Model.KnownError> knownErrors = new List<KnownError.Model.KnownError>();
            // Must be added before the download step, because that step skips only codes already
            // in this list. In this order, code "3" comes from the ECC entry rather than from the
            // documentation.
            knownErrors.Add(CreateEccSupportKnownError(1));

            List<KnownError.Model.KnownError> knownErrorsFromAuthorizeNetDocumentation =
                CreateKnownErrorsFromAuthorizeNetDocumentation(knownErrors);

            knownErrors.AddRange(knownErrorsFromAuthorizeNetDocumentation);
            return knownErrors;
        }

        private List<KnownError.Model.KnownError> CreateKnownErrorsFromAuthorizeNetDocumentation(List<KnownError.Model.KnownError> knownErrors)
        {
            List<KnownError.Model.KnownError> knownErrorsFromAuthorizeNetDocumentation = new List<KnownError.Model.KnownError>();

            // A network or HTTP failure throws here, and nothing in this class catches it, so
            // CreateKnownErrors fails as a whole instead of returning a partial list. The setting
            // AUTHORIZE_NET_RESPONSE_CODES_URL, when set, names another address to read from.
            string responseCodeJson =
                new WebClient().DownloadString(
                    System.Environment.GetEnvironmentVariable("AUTHORIZE_NET_RESPONSE_CODES_URL") ??
                    "https://developer.authorize.net/api/reference/dist/json/responseCodes.json");

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(responseCodeJson)))
            {
                DataContractJsonSerializer serializer =
                    new DataContractJsonSerializer(typeof(List<AuthorizeNetOnlineErrorEntry>));

                // The "as" cast yields null instead of throwing when the result is not this list
                // type. The next check handles that, and a null or empty result leaves the
                // returned list empty.
                List<AuthorizeNetOnlineErrorEntry> responseCodes =
                    serializer.ReadObject(stream) as List<AuthorizeNetOnlineErrorEntry>;

                if (responseCodes != null && responseCodes.Any())
                {
                    foreach (var error in responseCodes)
                    {
                        // Keeps a code only when no hand-written cause has exactly that text. For
                        // example, code "3" is dropped, while code "2" becomes an entry with id
                        // BaseId + "-2". Codes are not compared with ones added earlier in this
                        // loop, so a code repeated in the download yields one entry per copy.
                        if (knownErrors.All(x =>
                            x.Causes.All(y => y.CauseString != error.Code)))
                        {
                            // The two suggestion fields are joined with a CRLF line break. The
                            // help link puts the code into the query string, so each entry opens
                            // the page for its own code.
                            knownErrorsFromAuthorizeNetDocumentation.Add(new KnownError.Model.KnownError($"{BaseId}-{error.Code}",
                                new List<Cause>()
                                {
                                    new Cause(error.Code, CompareType.Equals)
                                },
                                new List<Solution>()
                                {
                                    new Solution(DatabaseType.SQL,
                                        error.Text,
                                        error.Description,
                                        $"{error.IntegrationSuggestions}\r\n{error.OtherSuggestions}",
                                        $"https://developer.authorize.net/api/reference/responseCodes.html?code={error.Code}")
                                }));
                        }
                    }
                }
            }

            return knownErrorsFromAuthorizeNetDocumentation;
        }

        private KnownError.Model.KnownError CreateEccSupportKnownError(int id)
        {
            // BaseId + 1 appends "1" straight onto the GUID text with no separator.
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.Causes.Add(new Cause("3", CompareType.Equals));
            knownError.Solutions.Add(new Solution(DatabaseType.SQL, "ECC Support not enabled",
                "ECC Support does not seem to be enabled for your account",
                "Contact Authorize.Net to have ECC enabled for your account",
                "https://support.vendor.example/hc/en-us/articles/360025149534-Authorize-Net-dropping-ECC-support"));

            return knownError;
        }
    }

    /// <summary>
    /// One element of the downloaded array. Each Name ties a property to its JSON key, for example
    /// "integration_suggestions" to IntegrationSuggestions.
    /// </summary>
    [DataContract]
    public class AuthorizeNetOnlineErrorEntry
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "integration_suggestions")]
        public string IntegrationSuggestions { get; set; }

        [DataMember(Name = "other_suggestions")]
        public string OtherSuggestions { get; set; }
    }
}
