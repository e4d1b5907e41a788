#region Using Directives

using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

#endregion
namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Object that describes the view model that is used for a particular file. It is intended to be exported by a type
    /// deriving from this class to provide distribution member information to the ComponentEditor. This class method 
    /// provides access to the same commands, visuals and dialog utilities that users have when they are adding files
    /// directly to a distribution.
    /// </summary>
    public abstract class DistributionMemberItemViewModelInfo : DistributionMemberItemGroupBinding
    {
        /// <summary>
        /// Fetches an icon to display in the distribution UI based on the other associated paths for this distribution member.
        /// If the resource URI cannot be gotten at compile time (e.g., images with 24 bit transparency do not currently work properly),
        /// use the <see cref="GetStandardPngSuffix"/> method to provide a resolvable image in a format which can.
        /// </summary>
        /// <param name="componentEnvoy">The envoy without the file extension specified, and without an output path prefix.</param>
        /// <param name="large">True if the UI is looking for a large icon. Needed to implement <see cref="GetStandardPngSuffix"/> properly.</param>
        public abstract ResourceUri GetIcon(Envoy componentEnvoy, bool large);

        /// <summary>
        /// Provides a collection of valid file content choices for a given member item.
        /// </summary>
        /// <param name="associatedMemberItem">The associated member item (i.e., not the member item representing this InfoDescriptor) for which to retrieve
        /// commands</param>
        public abstract IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem);

        /// <summary>
        /// Allows a <see cref="DistributionGroupViewModel"/>'s head to have a search pop up in the AddItemsDialog
        /// </summary>
        public virtual string AddDialogSearchCategory => null;

        /// <summary>
        /// Property that allows a <see cref="DistributionGroupViewModel"/> to disable editing for the content type
        /// selected for a given file.
        /// </summary>
        public virtual bool CanChangeMemberContentType => true;

        /// <summary>
        /// Provides the root location choices available for a given distribution.
        /// </summary>
        public virtual IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(DistributionDefinition distributionDefinition)
        {
            // Each supported root location becomes a choice whose value is the location itself,
            // with no image and a localized display name. The distribution definition is not
            // consulted here, so every distribution gets the same list unless a derived type
            // overrides this method.
            return DistributionMemberDependencySource.SupportedRootLocations.Select(x => new ChoiceCommandParameterChoice(x, null, x.VelleviaRootLocationToLocalizedString()));
        }

        /// <summary>
        /// Utility property to provide a constant size relationship between our MoC-owned resources.
        /// </summary>
        /// <param name="large">True if the UI is looking for a large icon (i.e., 32x32)</param>
        protected static string GetStandardPngSuffix(bool large) => large ? "_32x32.png".NotLocalized() : "_16x16.png".NotLocalized();
    }
}
