/*
 * Makes the live alias name the default main label for Machine, Program and Target content,
 * leaving label options to the base service.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Label service for the Machine/Program/Target
    /// </summary>
    internal class AliasLabelService : LabelService
    {
        #region Overrides

        /// <inheritdoc />
        protected override string GetDefaultMainLabelValueCore(ISystemModelContent content)
        {
            // The content argument is not consulted.
            return LiveAliasName;
        }

        #endregion
    }
}
