/*
 * Presents one distribution member as an editable item in a distribution document, reading its
 * properties from the underlying DistributionMemberDependencySource and writing each change inside
 * a user transaction on the owner's transaction manager. CreateCommandContent builds the
 * configuration pane: a header with the icon, the name and a content-type combo box, and, when
 * exactly one member with an installable location is selected, a wrapping path text box. The
 * static content-type selector command works on the first item of the edit site's active
 * selection, not on a particular instance, and it routes the chosen value back through the
 * MemberContentTypeId setter. ModelPropertyChanged turns model property names into view-model
 * change notifications so that bound UI refreshes. Icons, output type and install locations come
 * from the content provider and metadata looked up for the member's content type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    ///  View model for <see cref="DistributionMemberDependencySource" />.
    /// </summary>
    public class DistributionMemberItemViewModel : DistributionItemViewModel, IProvideIconData
    {
        /// <summary>
        /// Gets or sets RelativeLocation property.
        /// </summary>
        public string RelativeLocation
        {
            get => AssociatedModel.RelativeLocation;
            set
            {
                // Each setter in this class uses this pattern: it opens a transaction with
                // TransactionPurpose.User, writes the model, and commits before the using block
                // disposes the transaction.
                using (var transaction = AssociatedModel.Owner.TransactionManager.BeginTransaction(
                           "Updating relative location of distribution member item", TransactionPurpose.User))
                {
                    // No NotifyPropertyChanged is raised here; the change reaches bindings when
                    // the model reports it and ModelPropertyChanged forwards it.
                    AssociatedModel.RelativeLocation = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets RootLocation property.
        /// </summary>
        public VelleviaRootLocation RootLocation
        {
            get => AssociatedModel.RootLocation;
            set
            {
                using (var transaction = AssociatedModel.Owner.TransactionManager.BeginTransaction(
                           "Updating root location of distribution member item", TransactionPurpose.User))
                {
                    AssociatedModel.RootLocation = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets whether this item has an install location (via root and relative location) or not.  This is controlled by
        /// the supported root locations advertised by the distribution member content type metadata. When false this
        /// the member item is for a file, folder, etc that should be involved in the distribution but is either part
        /// of an external LV project (SharedVariables and deps) or part of a SupportFiles folder (service files, cfg
        /// files)
        /// </summary>
        public bool HasInstallLocation
        {
            get
            {
                // This is true as soon as the content-type metadata lists at least one supported
                // root location; missing metadata counts as an empty list, so the result is false.
                return GetSupportedRootLocations().Any();
            }
        }
        
        /// <summary>
        /// Either step of the lookup may yield null, so this property can be null; the icon getters
        /// fall back to PlatformImage.NullImage in that case.
        /// </summary>
        private IDistributionMemberContentTypeContentProvider ContentProvider =>
            AssociatedModel?.GetDistributionMemberContentTypeContentProvider(Host)?.Value;

        /// <summary>
        /// Gets or sets MemberContentTypeId property.
        /// </summary>
        public string MemberContentTypeId
        {
            get => AssociatedModel.MemberContentTypeId;
            set
            {
                using (var transaction = AssociatedModel.Owner.TransactionManager.BeginTransaction(
                           "Updating member content type of distribution member item", TransactionPurpose.User))
                {
                    // Unlike the other setters, the content type is changed through
                    // SetMemberContentType, which also receives the DistributionDefinition.
                    AssociatedModel.SetMemberContentType(DistributionDefinition, value);
                    transaction.Commit();
                }
                // The refresh runs after the transaction has been committed and disposed, so the
                // rebuilt pane sees the new content type; nothing is refreshed when EditSite is
                // null.
                EditSite?.RefreshCommandContent();
            }
        }

        /// <summary>
        /// Gets read-only AssociatedModel property.
        /// </summary>
        public DistributionMemberDependencySource AssociatedModel => (DistributionMemberDependencySource) Model;

        /// <summary>
        /// Gets read-only QualifiedName property.
        /// </summary>
        public QualifiedName QualifiedName => AssociatedModel.Target;

        /// <summary>
        /// Gets read-only DisplayName property.
        /// </summary>
        public override string DisplayName => AssociatedModel.Target.Last;

        /// <inheritdoc/>
        public override ImageSource Icon => (ImageSource)GetSmallIcon();
        
        /// <inheritdoc/>
        public override bool HasError => AssociatedModel.HasError;

        /// <inheritdoc/>
        public override bool HasWarning => AssociatedModel.HasWarning;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionMemberItemViewModel" /> class.
        /// </summary>
        /// <param name="element">Underlying model element</param>
        public DistributionMemberItemViewModel(Element element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Without a distribution definition the pane gets no content at all, neither header
            // nor location row.
            if (DistributionDefinition == null)
            {
                return;
            }

            // The nested using blocks open the header section, a one-by-one grid group and the
            // header-row group, and they close in reverse order when the block ends.
            using (var _ = context.AddConfigurationPaneHeaderContent())
            using (var headerGroup = context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory
            {
                NumberOfRows = 1,
                NumberOfColumns = 1
            }))
            using (var headerRowGroup = context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
            {
                context.AddHeaderIconCommand(IconCommand);

                var nameAndTypeCommand = new ShellCommandInstance(DistributionCommands.DistributionMemberItemDisplayNameCommand);
                nameAndTypeCommand.SetParameter(this);
                // The placeholder shows the command's LabelTitle as plain text; CreateLabel is
                // false so the factory does not add a second label of its own.
                context.Add(TopLabelPlaceholderCommand,
                    new StaticTextFactory
                    {
                        Text = nameAndTypeCommand.LabelTitle,
                        CreateLabel = false,
                        TextVerticalAlignment = VerticalAlignment.Center
                    });
                
                context.Add(nameAndTypeCommand, new StaticTextFactory
                {
                    CreateLabel = false,
                    TextVerticalAlignment = VerticalAlignment.Center
                });

                var memberContentTypeCommand = GetMemberContentTypeSelectorCommand();
                context.Add(BottomLabelPlaceholderCommand,
                    new StaticTextFactory
                    {
                        Text = memberContentTypeCommand.LabelTitle,
                        CreateLabel = false,
                        TextVerticalAlignment = VerticalAlignment.Center
                    });

                // The combo box gets its choices from the ChoiceCommandParameter that
                // GetMemberContentTypeSelectorCommand attaches to the command instance.
                context.Add(memberContentTypeCommand, ChoiceComboBoxFactory.ForToolBar);
            }

            // This using declaration keeps the content section open until the method returns, so
            // the location row below is added inside it.
            using var _2 = context.AddConfigurationPaneContent();
            // With two or more items selected the path editor is omitted, because the location
            // command is bound to this single view model.
            if (AssociatedModel.HasInstallableLocation() &&
                context.Selection.Count() == 1)
            {
                using var relativeLocationRowGroup = context.AddGroup(DistributionCommands.DistributionMemberItemInfoGroupCommand);
                var relativeLocationCommand =
                    new ShellCommandInstance(DistributionCommands.DistributionMemberItemLocationCommand);
                relativeLocationCommand.SetParameter(this);
                // All instances share one static factory; its Attach method styles the path
                // selector created for this command.
                context.Add(relativeLocationCommand, _relativeLocationTextBox);
            }
        }

        /// <summary>
        /// The prefix keeps the unique ids of the commands in this class apart from those of other
        /// component-editor commands.
        /// </summary>
        private static readonly string _distributionMemberItemViewModelUniqueIdPrefix = 
            $"{NationalInstruments.ComponentEditor.Design.ComponentCommands.ComponentEditorUniqueIdPrefix}DistributionMemberItemViewModel.";

        /// <summary>
        /// The command is static and shared, so its handlers find the member through the edit
        /// site's active selection instead of through an instance field.
        /// </summary>
        public static readonly ICommandEx MemberContentTypeSelectorCommand =
            new DistributionShellRelayCommand(ExecuteMemberContentTypeSelector, CanExecuteMemberContentTypeSelector)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_MemberContentTypeCommand,
                UniqueId =
                    $"{_distributionMemberItemViewModelUniqueIdPrefix}MemberContentTypeCommand"
            };

        private ShellCommandInstance GetMemberContentTypeSelectorCommand()
        {
            LongPath.GetExtension(AssociatedModel.Target.Last);
            // The choices are computed each time the pane is built, so they follow the member's
            // current state.
            var choices = new ChoiceCommandParameter
            {
                Choices = this.GetContentTypeChoices()
            };

            var command = new ShellCommandInstance(MemberContentTypeSelectorCommand);
            command.SetParameter(choices);

            return command;
        }

        /// <summary>
        /// Besides deciding whether the command is enabled, this keeps Chosen in step with the
        /// selected member so the combo box shows its current content type.
        /// </summary>
        private static bool CanExecuteMemberContentTypeSelector(ICommandParameter parameter, ICompositionHost host,
            DocumentEditSite site)
        {
            if (site.ActiveSelection.FirstOrDefault() is DistributionMemberItemViewModel selection)
            {
                if (parameter is ChoiceCommandParameter choiceParameter &&
                    choiceParameter.Chosen as string != selection.MemberContentTypeId)
                {
                    choiceParameter.Chosen = selection.MemberContentTypeId;
                }
                
                // The selector is enabled only if there is more than one choice; with a single
                // content type the combo box is disabled, and the method returns false when the
                // first selected item is not a member view model.
                return parameter is ChoiceCommandParameter choice && choice.Choices.Count() > 1;
            }

            return false;
        }

        private static void ExecuteMemberContentTypeSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Both casts assume the state that CanExecuteMemberContentTypeSelector checked: a
            // member view model first in the selection and a ChoiceCommandParameter; otherwise
            // they throw.
            var selection = (DistributionMemberItemViewModel) site.ActiveSelection.First();
            var choice = (ChoiceCommandParameter) parameter;

            // Assigning the property, rather than the model, brings in the setter's transaction
            // and the pane refresh.
            selection.MemberContentTypeId = (string) choice.Chosen;
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            switch (propertyName)
            {
                case nameof(AssociatedModel.Target):
                    NotifyPropertyChanged(nameof(DisplayName));
                    break;
                
                // OutputType is derived from the model, and a change of the selected target can
                // change it.
                case nameof(AssociatedModel.SelectedQualifiedTarget):
                    NotifyPropertyChanged(nameof(OutputType));
                    break;

                case nameof(AssociatedModel.RootLocation):
                    NotifyPropertyChanged(nameof(RootLocation));
                    break;
                
                case nameof(AssociatedModel.RelativeLocation):
                    NotifyPropertyChanged(nameof(RelativeLocation));
                    break;
                
                // The content type feeds the icon, the output type and the install locations, so
                // every dependent property is raised; both the property name and the separate
                // MemberContentTypePropertyName constant lead here.
                case nameof(AssociatedModel.MemberContentTypeId):
                case DistributionMemberDependencySource.MemberContentTypePropertyName:
                    NotifyPropertyChanged(nameof(Icon));
                    NotifyPropertyChanged(nameof(OutputType));
                    NotifyPropertyChanged(nameof(MemberContentTypeId));
                    NotifyPropertyChanged(nameof(DisplayName));
                    NotifyPropertyChanged(nameof(RootLocation));
                    NotifyPropertyChanged(nameof(RelativeLocation));
                    break;
            }
        }

        /// <inheritdoc />
        public NationalInstruments.Core.RenderDataCollection IconDataSource
        {
            get
            {
                PlatformImage icon = GetLargeIcon();

                // The large icon is wrapped in a stretch nine-grid so that it fills whatever area
                // hosts the icon data.
                NineGridData data = NineGridData.CreateStretchNineGrid();
                data.ImageSource = icon;
                return new RenderDataCollection(data);
            }
        }
        
        private PlatformImage GetSmallIcon()
        {
            // The small icon and the large icon differ only in the trailing true argument passed
            // to GetIcon by GetLargeIcon.
            return ContentProvider?.GetIcon(AssociatedModel, EditSite, GetHintForItem()) ?? PlatformImage.NullImage;
        }

        private PlatformImage GetLargeIcon()
        {
            return ContentProvider?.GetIcon(AssociatedModel, EditSite, GetHintForItem(), true) ?? PlatformImage.NullImage;
        }

        private NationalInstruments.SourceModel.Envoys.Envoy GetHintForItem()
        {
            // The selected qualified target is preferred; the project lookup below runs only when
            // it is null and a definition exists.
            var hint = AssociatedModel?.SelectedQualifiedTarget;
            if (hint == null && DistributionDefinition != null)
            {
                var project = NationalInstruments.SourceModel.Envoys.Project.GetProject(DistributionDefinition);
                if (project == null)
                {
                    return hint;
                }

                // The member's Target is resolved in the project that holds the definition, and
                // the first match is the hint; no project, a null result or an empty result gives
                // null.
                var results = project.Resolve(AssociatedModel.Target);
                if (results == null)
                {
                    return hint;
                }

                hint = results.FirstOrDefault();
            }

            return hint;
        }
        
        internal IEnumerable<VelleviaRootLocation> GetSupportedRootLocations()
        {
            // A null metadata object or a null SupportedRootLocations list both become an empty
            // sequence, so callers never get null.
            return AssociatedModel.GetDistributionMemberContentTypeMetadata()?.SupportedRootLocations ??
                   Enumerable.Empty<VelleviaRootLocation>();
        }

        internal string GetFormattedLocationString()
        {
            if (!HasInstallLocation)
            {
                return string.Empty;
            }

            // The cast assumes the parent is a DistributionViewModel and throws otherwise; the
            // output view model formats both parts of the location.
            var outputViewModel = ((DistributionViewModel)ParentViewModel).DistributionOutputViewModel;
            var formattedRoot = outputViewModel.GetFormattedRootLocationForMember(this);
            var formattedRelative = outputViewModel.GetFormattedRelativeLocationForMember(this);
            // The parts are joined directly with no separator added here; for example a root of
            // "A" and a relative part of "B" give "AB".
            var combined = formattedRoot + formattedRelative;
            return combined;
        }

        /// <summary>
        /// Gets the display name of the distribution output for this member.
        /// </summary>
        public string OutputType => IDistributionMemberContentExtensions
	                                .GetCompatibleContentProviderMetadata(AssociatedModel, false)
                                    ?.DisplayName ?? string.Empty;

        private static readonly RelativeLocationTextBox _relativeLocationTextBox = new RelativeLocationTextBox();

        private class RelativeLocationTextBox : PathSelectorFactory
        {
            public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
            {
                base.Attach(command, visual, context);
                // After the base attach, the created visual is taken to be a ShellPathSelector; it
                // is set to 48 units high, editable as text, and wrapping so that long relative
                // paths stay visible.
                ShellPathSelector pathSelector = (ShellPathSelector)GetCommandSourceForVisual(visual);
                pathSelector.Height = 48;
                pathSelector.InteractionMode = PathSelectorInteractionModes.ReadAndWriteText;
                pathSelector.TextWrapping = TextWrapping.Wrap;
            }
        }
    }
}
