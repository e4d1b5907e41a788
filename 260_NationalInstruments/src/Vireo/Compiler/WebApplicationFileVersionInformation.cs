/*
 * Turns file version metadata into five labeled strings. It returns them either as a read-only
 * dictionary or as indented JSON built from that same dictionary, so both forms carry the same
 * keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Dfir.Component;

namespace NationalInstruments.Vireo.Compiler
{
    internal static class WebApplicationFileVersionInformation
    {
        public static string GetAsJson(FileVersionInformation versionInformation)
        {
            return JsonConvert.SerializeObject(GetAsDictionary(versionInformation), Formatting.Indented);
        }

        public static IReadOnlyDictionary<string, string> GetAsDictionary(FileVersionInformation versionInformation)
        {
            // FileVersion is the only field converted with ToString; the other four are copied as
            // they are.
            return new Dictionary<string, string>
            {
                {"Product", versionInformation.ProductName},
                {"Version", versionInformation.FileVersion.ToString()},
                {"Company", versionInformation.CompanyName},
                {"Description", versionInformation.FileDescription},
                {"Legal Copyright", versionInformation.LegalCopyright},
            };
        }
    }
}
