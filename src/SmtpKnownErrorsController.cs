/*
 * Builds the catalogue of SMTP sending errors, with a versioned JSON file name and its path under
 * a supplied directory. Entries 1 to 5 each have one cause and one remedy and go through the
 * generic CreateKnownError. Entries 6 to 10 have dedicated builders because they carry two causes
 * or several remedies. Every id is BaseId with the entry number appended, and every remedy links
 * to the MoreInfo section.
 */
using System;
using System.Collections.Generic;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class SmtpKnownErrorsController : KnownError.IKnownErrorController
    {
        /// <summary>
        /// The same help-section link the Outlook catalogue uses; every remedy in this file points
        /// to it.
        /// </summary>
        private const string MoreInfo = "https://support.helpcenter.example/hc/en-us/sections/360004697113-SMTP-Outlook-and-Microsoft-Exchange-Errors";
        /// <summary>
        /// Entry ids are this string with the number appended, so entry 10's id ends in "10". The
        /// numbers 1 to 10 therefore give ten distinct ids.
        /// </summary>
        private const string BaseId = "8ef1ec6f-63a9-4fc9-a0de-3e5fe7537zx3";

        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        /// <summary>
        /// FilePath is directoryPath joined to "V1_KnownSmtpErrors.json"; Path.Combine throws if
        /// directoryPath is null.
        /// </summary>
        public SmtpKnownErrorsController(string directoryPath)
        {
            Version = "V1";
            FileName = Version + "_KnownSmtpErrors.json";
            FilePath = System.IO.Path.Combine(directoryPath, FileName);
        }

        /// <summary>
        /// Returns a new list of ten entries on every call, in entry-number order.
        /// </summary>
        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            var knownErrors = new List<KnownError.Model.KnownError>();

            // Known Error 1
            knownErrors.Add(CreateKnownError(1,
                "Server does not support secure connections.",
                "SMTP: Not configured to run TLS",
                "Disable TLS option in SMTP Settings or use an SMTP that support TLS",
                MoreInfo));

            // Known Error 2
            knownErrors.Add(CreateKnownError(2,
                "SendAsDeniedException.MapiExceptionSendAsDenied",
                "SMTP: Invalid From Email (Not authorized)",
                "In the SMTP Settings check the From Email. If OK, check with your SMTP provider to allow this mail as From Email",
                MoreInfo));

            // Known Error 3
            knownErrors.Add(CreateKnownError(3,
                "System.Net.Mail.SmtpException: Failure sending mail. ---> System.Net.WebException: Unable to connect to the remote server",
                "SMTP: Unable to contact or no Internet",
                "Check the SMTP Settings and check that Firewall allows connection",
                MoreInfo));

            // Known Error 4
            knownErrors.Add(CreateKnownError(4,
                "Open relay not allowed",
                "SMTP - Provider not allowing configuration",
                "Contact your SMTP Provider on why 'Open relay not Allowed' (most likely due to permissions)",
                MoreInfo));

            // Known Error 5
            knownErrors.Add(CreateKnownError(5,
                "The SMTP host was not specified.",
                "SMTP: Server was not entered",
                "Check that you have entered a valid SMTP Server in the SMTP Settings",
                MoreInfo));

            // Known Error 6
            knownErrors.Add(CreateClientWasNotAuthenticatedToSendAnonymousMailKnownError(6));

            // Known Error 7
            knownErrors.Add(CreateMissingFromMailKnownError(7));

            // Known Error 8
            knownErrors.Add(CreateWrongConfiguredKnownError(8));

            // Known Error 9
            knownErrors.Add(CreateAuthenticationRequiredKnownError(9));

            // Known Error 10
            knownErrors.Add(CreateFailureSendingMailKnownError(10));

            return knownErrors;
        }

        /// <summary>
        /// Entry 6 lists two causes, both marked CompareType.CONTAINS, followed by three remedies
        /// in the order shown: login credentials, the TLS setting, then the From address.
        /// </summary>
        private KnownError.Model.KnownError CreateClientWasNotAuthenticatedToSendAnonymousMailKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("Client was not authenticated to send anonymous mail", CompareType.CONTAINS));
            // The second cause is a separate text fragment, added as its own Cause next to the
            // message text rather than in place of it.
            knownError.AddCause(new Cause("5.7.57 SMTP", CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                ("SMTP: Missing or incorrect Login info",
                "In the SMTP Settings check the 'Use Authentication' and Provide Credentials for the SMTP (Contact your SMTP Provider if you do not know what they are)",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("SMTP: TLS not checked",
                "Enable 'Use TLS' in the SMTP Settings",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("SMTP: From Email missing or not an email address",
                "Check that you have entered a valid From Email in the SMTP Settings",
                MoreInfo));
            return knownError;
        }

        /// <summary>
        /// Entry 7 carries two causes, one for an empty address string and one for a malformed
        /// address. It offers remedies for both the From address and the recipient address.
        /// </summary>
        private KnownError.Model.KnownError CreateMissingFromMailKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("The parameter 'address' cannot be an empty string.", CompareType.CONTAINS));
            knownError.AddCause(new Cause("The specified string is not in the form required for an e-mail address.", CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                ("SMTP: From Email missing or not an email address",
                "Check that you have entered a valid From Email in the SMTP Settings",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("SMTP: Recipient Email missing or not an email address",
                "Check that you have entered a valid Recipient Email in the SMTP Settings",
                MoreInfo));
            return knownError;
        }

        /// <summary>
        /// Entry 10 has two causes, the exception type name and the failure message text, and a
        /// single remedy that sends the user to a test mail in the SMTP Settings.
        /// </summary>
        private KnownError.Model.KnownError CreateFailureSendingMailKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("System.Net.Mail.SmtpException", CompareType.CONTAINS));
            knownError.AddCause(new Cause("Failure sending mail", CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                ("SMTP: Wrongly configured",
                "Go to SMTP Settings and send a test mail. If that also fails, contact the SMTP Provider to get the correct information",
                MoreInfo));
            return knownError;
        }

        /// <summary>
        /// Entry 8 has two causes, one on the exception type name and one on the message text, and
        /// one remedy pointing to a test mail from the SMTP Settings.
        /// </summary>
        private KnownError.Model.KnownError CreateWrongConfiguredKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("System.Net.Mail.SmtpException", CompareType.CONTAINS));
            knownError.AddCause(new Cause("Failure sending mail", CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                ("SMTP: Wrongly configured",
                "Go to SMTP Settings and send a test mail. If that also fails, contact the SMTP Provider to get the correct information",
                MoreInfo));

            return knownError;
        }

        /// <summary>
        /// Entry 9 offers three remedies for the authentication-required text: the TLS setting,
        /// then the port, then a Google account setting.
        /// </summary>
        private KnownError.Model.KnownError CreateAuthenticationRequiredKnownError(int id)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause("5.5.1 Authentication Required", CompareType.CONTAINS));
            // Uses the same title and text as the single remedy of entry 1.
            knownError.AddSolution(new Solution
                ("SMTP: Not configured to run TLS",
                "Disable TLS option in SMTP Settings or use an SMTP that support TLS",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("SMTP (Google): Port 587 not used",
                "In SMTP Settings set the correct port (TLS + Port 587 for Google). If not Google; Check you SMTP Provider",
                MoreInfo));
            knownError.AddSolution(new Solution
                ("SMTP (Google): Less Secure Apps not Enabled for Google Account",
                "Go to your Google Account and Turn on option Less Secure App Access to allow SMTP (Google 'GMail Less Secure App Access' for more information)",
                MoreInfo));
            return knownError;
        }

        /// <summary>
        /// Generic builder for entries 1 to 5. The id is BaseId plus the number, the cause text is
        /// marked CompareType.CONTAINS, and reason, solution and moreInfo become one Solution, in
        /// that argument order.
        /// </summary>
        private KnownError.Model.KnownError CreateKnownError(int id, string cause, string reason, string solution, string moreInfo)
        {
            var knownError = new KnownError.Model.KnownError(BaseId + id);
            knownError.AddCause(new Cause(cause, CompareType.CONTAINS));
            knownError.AddSolution(new Solution
                (reason,
                solution,
                moreInfo));
            return knownError;
        }
    }
}
