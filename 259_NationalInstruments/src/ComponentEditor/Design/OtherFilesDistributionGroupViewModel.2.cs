using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Implementation of DistributionGroupViewModel used for "Other Files" distribution content.
    /// </summary>
    public class OtherFilesDistributionGroupViewModel : DistributionGroupViewModel
    {
        /// <summary>
        /// Unique Identifier of the GroupViewModel
        /// </summary>
        public const string UniqueId = "OtherFilesDistributionGroupViewModel";

        /// <summary>
        /// Weight of the GroupViewModel
        /// </summary>
        public const double WeightConstant = 0.2;

        /// <summary>
        ///  Unique Identifier of the GroupViewModel
        /// </summary>
        public override string GroupId => UniqueId;

        /// <inheritdoc />
        public override double Weight => WeightConstant;

        /// <inheritdoc />
        public override string DisplayName => Resources.LocalizedStrings.DistributionDocument_OtherFilesTitle;

        /// <inheritdoc />
        public override DistributionAddDialogViewModel CreateAddDialogViewModel ()
        {
            // Each call gives a fresh dialog view model, so no dialog state carries over between
            // openings.
            return new OtherFilesDistributionAddDialogViewModel();
        }
    }
}
