using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using Symbols = NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This service checks an export content to ensure that its alias name is valid/correct.
    /// </summary>
    internal sealed class AliasNameValidationService : ValidationService
    {
        #region Fields

        internal const string AliasNameValidationFailed = "Validation of alias name failed. {0}";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Validates the specified SystemModelContent's alias name.
        /// </summary>
        /// <param name="content">The SystemModelContent.</param>
        /// <param name="metadata">The system model metadata.</param>
        protected override void ValidateCore(ISystemModelContent content, CatalogMetadata metadata)
        {
            string alias;

            var envoyManagementService = content.QueryService<IEnvoyManagementService>();
            // Only content that has an envoy management service has an alias name to validate.
            if (!envoyManagementService.Any())
            {
                return;
            }

            // A missing alias name is not reported; only a present alias name that fails
            // NameValidator is logged.
            if (content.TryGetValue(Symbols.AliasName, out alias) &&
                !new NameValidator().IsNameValid(alias, content, out _))
            {
                Log.ReportErrorInternal(1620579996u, string.Format(CultureInfo.InvariantCulture, AliasNameValidationFailed, alias));
            }
        }
        #endregion
    }
}
