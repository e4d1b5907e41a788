using Newtonsoft.Json;
using NationalInstruments.SystemsManagement;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SystemManagement
{
    internal sealed class InstalledSoftwareFunctionResult : FunctionResult
    {
        public InstalledSoftwareFunctionResult(FunctionResult other) : base(other)
        {
            // Parses the serialized return data from the copied result.
            InstalledPackages = ParseSerializedResult();
        }
        /// <summary>
        /// Passes an empty serialized payload, since the packages are supplied directly rather than
        /// parsed.
        /// </summary>
        public InstalledSoftwareFunctionResult(IReadOnlyDictionary<string, string> installedPackages, ErrorCode statusCode, bool success, int? returnCode) : base(string.Empty, statusCode, success, returnCode)
        {
            InstalledPackages = installedPackages;
        }
        // Always MUST be a dictionary of packageName -> packageVersion
        public IReadOnlyDictionary<string, string> InstalledPackages { get; }

        /// <remarks>
        /// <para>Protect against malformatted data by validating the format of the data.</para>
        /// <para>Issues around unexpected data will arise when mixing different SystemSoftwareProvider 
        /// versions with GetInstalledSoftware synergy plugin versions.</para>
        /// </remarks>
        private IReadOnlyDictionary<string, string> ParseSerializedResult()
        {
            try
            {
                // Expects a flat JSON object such as {"lvrt":"15.0.1"}, mapping package name to
                // version.
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(SerializedReturnData);
            }
            catch (JsonException )
            {
                // this can fail in SSC mode as we don't generate the right format by default.
                return new Dictionary<string, string>();
            }
        }
    }
}
