/*
 * Builds the Crystal Reports catalogue of six entries. They cover denied access, report files that
 * cannot be loaded, missing parameters, fonts the exporter cannot handle, database argument errors
 * and bar codes. Several entries list the same message in Danish and in English, so either
 * language version of an error is matched. Some also list an exception type or method name instead
 * of a message. CreateKnownErrors builds the entries in a fixed order through a collection
 * initializer, and the constructor fixes the versioned file path.
 */
using System.Collections.Generic;
using System.IO;
using SBO.KnownError;
using SBO.KnownError.Model;

namespace SBO.KnownErrors.Control
{
    public class CrystalKnownErrorController : IKnownErrorController
    {
        public string Version { get; }
        public string FileName { get; }
        public string FilePath { get; }

        public CrystalKnownErrorController(string directoryPath)
        {
            Version = "V1";
            // The file is "V1_CrystalReportErrors.json" inside the given folder. Because the
            // prefix comes from Version, changing Version renames the file.
            FileName = Version + "_CrystalReportErrors.json";
            FilePath = Path.Combine(directoryPath, FileName);
        }

        public List<KnownError.Model.KnownError> CreateKnownErrors()
        {
            // The list follows the initializer's order, not the order in which the methods appear
            // in the class.
            var knownErrors = new List<KnownError.Model.KnownError>
            {
                CreateAccessIsDeniedKnownError(),
                CreateCannotFindFileKnownError(),
                CreateMissingParametersKnownError(),
                CreateFontIsNotCompatibleKnownError(),
                CreateInvalidArgumentForDatabase(),
                CreateBarCodeNotWorking()
            };
            return knownErrors;
        }

        private KnownError.Model.KnownError CreateMissingParametersKnownError()
        {
            var knownError = new KnownError.Model.KnownError("381a1fc0-9ce2-4777-bfe8-ca0185984cd8");
            // Lists the Danish and English wording of the same message, plus the exception type
            // name, so the entry has a cause for whichever of these texts the error carries.
            knownError.AddCause(new Cause("Manglende parameterværdier"));
            knownError.AddCause(new Cause("Missing Parameter Values"));
            knownError.AddCause(new Cause("CrystalDecisions.CrystalReports.Engine.ParameterFieldCurrentValueException"));
            knownError.AddSolution(new KnownError.Model.Solution("Missing/Incorrect Crystal Report Parameters", "Go to your Crytal Report Definition, Press the Refresh parameters button and make sure all needed parameters have a value", "http://www.vendor.example/Link/CrystalMissingParameters"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateFontIsNotCompatibleKnownError()
        {
            var knownError = new KnownError.Model.KnownError("57a236fc-e739-4fdc-98b3-8df1cd750b38");
            // This cause uses the Wildcard compare type. The next cause uses the one-argument
            // Cause constructor.
            knownError.AddCause(new Cause("Special Font that is not compatible with PDF is used",CompareType.Wildcard));
            knownError.AddCause(new Cause("Selected exporter does not support one of the features used in this report"));
            knownError.AddSolution(new KnownError.Model.Solution("Font not compatible with PDF export", "Open your Crystal Report and change used fonts in to one standard TrueType fonts", "http://www.vendor.example/Link/CrystalTrueTypeFont"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateAccessIsDeniedKnownError()
        {
            var knownError = new KnownError.Model.KnownError("9482af59-5ab1-4373-a34d-afa29819aaf9");
            // The method name used as a cause here is also a cause of the
            // CreateCannotFindFileKnownError entry, so text containing it appears among the causes
            // of both entries.
            knownError.AddCause(new Cause("Access is denied"));
            knownError.AddCause(new Cause("CrystalDecisions.ReportAppServer.ClientDoc.ReportClientDocumentClass.Open"));
            knownError.AddCause(new Cause("JRC Engine"));

            knownError.AddSolution(new KnownError.Model.Solution("You do not have access to the Crystal Report path defined in the Crystal Report Definition", "Check the windows File permissions to the Crystal report Path. You (Local System User in case of server component) needs anonymous read/write access to the file", "http://www.vendor.example/Link/CrystalAccessDenied"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateCannotFindFileKnownError()
        {
            var knownError = new KnownError.Model.KnownError("926a4c96-c357-44ab-a64b-d8e746ad1a69");
            // Lists the system's missing-file text together with the Danish and English forms of
            // the failed-load message and the method that opens the report.
            knownError.AddCause(new Cause("The system cannot find the file specified."));
            knownError.AddCause(new Cause("Indlæsning af rapport mislykkedes."));
            knownError.AddCause(new Cause("CrystalDecisions.ReportAppServer.ClientDoc.ReportClientDocumentClass.Open"));
            knownError.AddCause(new Cause("Load Report Failed"));

            knownError.AddSolution(new KnownError.Model.Solution("The Crystal Report path defined in the Crystal Report Definition does not exist.", "Check and verify that the Crystal Exist in the specified path", "http://www.vendor.example/Link/CrystalLoadReportFailed"));
            return knownError;
        }

        private KnownError.Model.KnownError CreateInvalidArgumentForDatabase()
        {
            var knownError = new KnownError.Model.KnownError("60127e0e-20a1-4645-ab2e-462e707f5ec2");
            // The English and Danish forms of the same message.
            knownError.AddCause(new Cause("Invalid argument for database"));
            knownError.AddCause(new Cause("Ugyldigt argument for database"));
            knownError.AddSolution(new KnownError.Model.Solution("Crystal Report reference fields not in database (Most likely do to SELECT *)", "Go to your Crytal Report and do a 'Database > Verify Database' or stop using SELECT *", "http://www.vendor.example/Link/InvalidArgumentForDatabase"));
            return knownError;
        }
        private KnownError.Model.KnownError CreateBarCodeNotWorking()
        {
            var knownError = new KnownError.Model.KnownError("60127e0e-20a1-4645-ab2e-462e707g5ex4");
            // The verbatim strings keep the backslash before ".rpt" exactly as written. ".*"
            // stands in for the file path, once in the Danish wording and once in the English
            // wording.
            knownError.AddCause(new Cause(@"Fejl i filen .*\.rpt", CompareType.Wildcard));
            knownError.AddCause(new Cause(@"Error in file .*\.rpt", CompareType.Wildcard));
            // Only a title and a text are passed here, so unlike the other entries in this
            // catalogue, no help link is given.
            knownError.AddSolution(new KnownError.Model.Solution("The Font used for bar codes is missing (if any is used)",
                "Restart the server"));
            return knownError;
        }

    }
}
