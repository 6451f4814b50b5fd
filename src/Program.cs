/*
 * The start: creates every catalogue controller for one output folder (the first argument, or the
 * current folder when none is given), and writes each controller's known errors as a JSON array to
 * its FilePath, printing the file name and the number of entries. A failure in any catalogue,
 * such as a failed Authorize.Net download, stops the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using SBO.KnownError;
using SBO.KnownErrors.Control;

namespace SBO.KnownErrors
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var directoryPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
            Directory.CreateDirectory(directoryPath);

            var controllers = new List<IKnownErrorController>
            {
                new KnownDiApiErrorController(directoryPath),
                new AuthorizeNetKnownErrorController(directoryPath),
                new B1PrintAndDeliveryKnownErrorsController(directoryPath),
                new CayanKnownErrorController(directoryPath),
                new CrystalKnownErrorController(directoryPath),
                new CybersourceKnownErrorController(directoryPath),
                new EwayKnownErrorController(directoryPath),
                new ExchangeKnownErrorController(directoryPath),
                new iPaymentKnownErrorController(directoryPath),
                new MonerisKnownErrorController(directoryPath),
                new OutlookKnownErrorController(directoryPath),
                new ProPayKnownErrorController(directoryPath),
                new SecureTradingKnownErrorController(directoryPath),
                new SmtpKnownErrorsController(directoryPath),
                new SquareKnownErrorController(directoryPath)
            };

            var serializer = new DataContractJsonSerializer(typeof(List<KnownError.Model.KnownError>));
            foreach (var controller in controllers)
            {
                var knownErrors = controller.CreateKnownErrors();
                using (var stream = File.Create(controller.FilePath))
                {
                    serializer.WriteObject(stream, knownErrors);
                }

                Console.WriteLine($"{controller.FileName}: {knownErrors.Count} known errors");
            }
        }
    }
}
