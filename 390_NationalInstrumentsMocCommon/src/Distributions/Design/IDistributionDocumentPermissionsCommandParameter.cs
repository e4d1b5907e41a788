using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// A command parameter that provides the permissions of distribution documents.
    /// </summary>
    internal interface IDistributionDocumentPermissionsCommandParameter
    {
        /// <summary>
        /// Gets the document permissions represented by this parameter.
        /// </summary>
        IEnumerable<IEnvoyPermissions> DocumentPermissions { get; }
    }
}
