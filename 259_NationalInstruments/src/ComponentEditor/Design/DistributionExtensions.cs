using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.DocumentManagement;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Modeling;
using NationalInstruments.Restricted;
using NationalInstruments.Composition;
using System.ComponentModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.Design;
using System.Windows.Data;
using System.Collections;
using NationalInstruments.SourceModel;
using System.Windows.Controls;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Builder.Resources;
using System.Xml.Serialization;
using NationalInstruments.Core.ApplicationOverrides;
using ApplicationOverridesHelper = NationalInstruments.Restricted.ComponentEditor.SourceModel.ApplicationOverridesHelper;
using NationalInstruments.ComponentEditor.Design.ObjectModel;
using System.ComponentModel.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Annotations;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Specifies the contract for children of <see cref="DistributionGroupFactoryAttribute"/> annotated objects.
    /// </summary>
    public abstract class DistributionGroupFactory : IDistributionGroupFactory
    {
        /// <inheritdoc />
        public abstract string GroupId { get; }

        /// <inheritdoc />
        public abstract double Weight { get; }

        /// <summary>
        /// Creates the view model for the current asset type.
        /// </summary>
        public abstract DistributionGroupViewModel CreateViewModel();

        /// <summary>
        /// Creates the view tree node for the current asset type.
        /// </summary>
        public virtual PlatformVisual CreateItemsVisual()
        {
            // The binding has no source, so it reads Items from the DataContext, which must be the
            // group view model. The containers are DistributionGroupListViewItem.
            var listView = new DistributionGroupListView();
            listView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(DistributionGroupViewModel.Items)));
            return listView;
        }

        /// <summary>
        /// Commands and Title are copied once from the group view model, so later changes to them
        /// are not shown. Only HasErrors and ErrorsText are bound.
        /// </summary>
        internal Control CreateHeader(DocumentEditSite editSite, DistributionGroupViewModel groupViewModel)
        {
            var header = new DistributionGroupHeader(editSite, groupViewModel.HeaderRootCommand)
            {
                AddCommand = groupViewModel.AddButtonCommand,
                RemoveErrorsCommand = groupViewModel.RemoveErrorsCommand,
                Title = groupViewModel.DisplayName
            };

            // These bindings resolve against the header's DataContext, so the header must be given
            // the group view model as its data context.
            header.SetBinding(DistributionGroupHeader.HasErrorsProperty, new Binding(nameof(DistributionGroupViewModel.HasErrors)));
            header.SetBinding(DistributionGroupHeader.ErrorsTextProperty, new Binding(nameof(DistributionGroupViewModel.ErrorsText)));

            return header;
        }

    }

    /// <summary>
    /// Base class for the bindings of distribution member items to a distribution group.
    /// </summary>
    public abstract class DistributionMemberItemGroupBinding : IDistributionMemberItemGroupBinding, IDistributionMemberContentTypeMetadata
    {
        /// <inheritdoc />
        public abstract string GroupId { get; }

        /// <inheritdoc />
        public abstract string MemberContentTypeId { get; }
    }

    /// <summary>
    /// Base class for the view model information of distribution member items.
    /// </summary>
    public abstract class DistributionMemberItemViewModelInfo : DistributionMemberItemGroupBinding
    {
        /// <summary>
        /// Gets the icon representing the member file type to display in the tree view
        /// </summary>
        /// <remarks>
        /// <para>Path to the icon to display in the member distribution tree's row. Ex: path to a vi for VIs.</para>
        /// </remarks>
        /// <returns>
        /// The ResourceUri for the icon image
        /// </returns>
        public abstract ResourceUri GetIcon(Envoy componentEnvoy, bool large);

        /// <summary>
        /// Gets valid content types
        /// </summary>
        /// <returns>The valid content type choice for this distribution item.</returns>
        public abstract IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(
            DistributionMemberDependencySource associatedMemberItem);

        /// <summary>
        /// Typically identifies the instrument, vendor, and asset types that are included by this member types.
        /// </summary>
        public virtual string AddDialogSearchCategory => null;

        /// <summary>
        /// Determines if the user is allowed to change the member's content type via the graphical editor.
        /// </summary>
        public virtual bool CanChangeMemberContentType => true;

        /// <summary>
        /// Gets the root locations supported by the specialized members
        /// </summary>
        /// <param name="distributionDefinition">Definition of the distribution being built.</param>
        /// <returns>The root locations supported by the member.</returns>
        public virtual IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(
            DistributionDefinition distributionDefinition)
        {
            // By default every supported root location is offered, with no image and a localized
            // label. Override this to narrow the choices for a distribution.
            return DistributionMemberDependencySource.SupportedRootLocations.Select(
                (x) => new ChoiceCommandParameterChoice(x, default(PlatformImage), VelleviaRootLocationToLocalizedString(x)));
        }

        /// <summary>
        /// The suffix is appended to an icon path, e.g. large true gives "_32x32.png" and false
        /// gives "_16x16.png".
        /// </summary>
        protected static string GetStandardPngSuffix(bool large)
        {
            return large
                ? LocalizationHelpers.NotLocalized("_32x32.png")
                : LocalizationHelpers.NotLocalized("_16x16.png");
        }

        /// <summary>
        /// Localizes the enum member.
        /// </summary>
        /// <param name="location">The enum member to localize.</param>
        /// <returns>The localized representation of the enum member.</returns>
        protected static string VelleviaRootLocationToLocalizedString(VelleviaRootLocation location)
        {
            // Resource keys for locations share this prefix.
            return DistributionCommands.GetLocalizedEnumString(location, @"DistributionDocument_RootLocation_");
        }
    }
}
