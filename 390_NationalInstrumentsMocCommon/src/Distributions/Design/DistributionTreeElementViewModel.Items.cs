/*
 * Presents one distribution dependency in the designer: read-only properties pass through to its
 * DistributionDependencyContent, while VersionRequirement and RequirementType write to it inside a
 * user transaction. CreateCommandContent fills the configuration pane with a header grid showing
 * the icon, display name, package name and maintainer. It then builds a body with a version
 * requirement combo box and a version text box in a two-column group, followed by a requirement
 * type combo box. Each combo box offers the content's supported values plus the current one. Its
 * can-execute handler resyncs the chosen value and enables the box only when there is a real
 * choice, and its execute handler writes back through the transactional setter.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionDependencyItemViewModel : DistributionItemViewModel, IProvideIconData
    {
        /// <summary>
        /// Resource paths resolved relative to this type by ResourceHelpers and ResourceUri: the
        /// 16x16 image backs Icon and the 32x32 image backs IconDataSource.
        /// </summary>
        private const string _smallIconPath = "Resources/DistributionDependency_16x16.png";
        private const string _largeIconPath = "Resources/DistributionDependency_32x32.png";
        
        /// <summary>
        /// Shared by every instance and built on first use of Value. The header grid has five
        /// columns and five rows, and the seven child entries correspond, in order, to the icon and
        /// the three label and value pairs added in CreateCommandContent.
        /// </summary>
        private static readonly System.Lazy<GridLayoutFactory> _forConfigurationPaneHeaderInstance = new System.Lazy<GridLayoutFactory>(
            () => new GridLayoutFactory
            {
                ColumnDefinitions = new System.Windows.Controls.ColumnDefinition[]
                {
                    new System.Windows.Controls.ColumnDefinition()
                    {
                        // Auto columns size to their content, the two 10-pixel columns separate
                        // them, and the last star column takes the remaining width.
                        Width = new GridLength(1, GridUnitType.Auto)
                    },
                    new System.Windows.Controls.ColumnDefinition()
                    {
                        Width = new GridLength(10, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Auto)
                    },
                    new System.Windows.Controls.ColumnDefinition()
                    {
                        Width = new GridLength(10, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    }
                },

                RowDefinitions = new System.Windows.Controls.RowDefinition[]
                {
                    new System.Windows.Controls.RowDefinition()
                    {
                        // Two 24-pixel rows and a final star row, separated by short fixed-pixel
                        // rows.
                        Height = new GridLength(24, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.RowDefinition()
                    {
                        Height = new GridLength(255/51, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.RowDefinition()
                    {
                        Height = new GridLength(24, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.RowDefinition()
                    {
                        Height = new GridLength(7, GridUnitType.Pixel)
                    },
                    new System.Windows.Controls.RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    }
                },
                ChildrenDefinition = new GridLayoutFactoryChild[]
                {
                    //Icon Command
                    new GridLayoutFactoryChild(0, 0, 5, 1),

                    // DisplayNameLabelCommand
                    new GridLayoutFactoryChild(0, 2),
                
                    // DisplayNameCommand
                    new GridLayoutFactoryChild(0, 4),
                
                    // PackageNameLabelCommand
                    new GridLayoutFactoryChild(2, 2),
                
                    // PackageNameCommand
                    new GridLayoutFactoryChild(2, 4),
                
                    // MaintainerLabelCommand
                    new GridLayoutFactoryChild(4, 2),
                
                    // MaintainerCommand
                    new GridLayoutFactoryChild(4, 4)
                }
            });

        public DistributionDependencyItemViewModel(DistributionDependencyContent distributionDependencyContent)
            : base(distributionDependencyContent)
        {
        }

        /// <summary>
        /// Gets the associated <see cref="DistributionDependencyContent"/>.
        /// </summary>
        public DistributionDependencyContent DistributionDependencyContent => (DistributionDependencyContent)Model;

        /// <inheritdoc />
        public override string DisplayName => DistributionDependencyContent.DisplayName;

        /// <inheritdoc />
        public override object ToolTip => PackageName;

        /// <summary>
        /// Gets the name of this dependency's package.
        /// </summary>
        public string PackageName => DistributionDependencyContent.Name;

        /// <summary>
        /// Gets the version of this dependency's package (e.g. "20.1.0").
        /// </summary>
        public string Version => DistributionDependencyContent.Version;
        
        /// <summary>
        /// Gets this dependency's maintainer.
        /// </summary>
        public string MaintainerName => DistributionDependencyContent.MaintainerName;

        /// <summary>
        /// Gets/Sets the version requirement for this dependency.
        /// </summary>
        public DistributionDependencyVersionRequirement VersionRequirement
        {
            get
            {
                return DistributionDependencyContent.VersionRequirement;
            }
            set
            {
                // Each assignment gets its own user transaction; Commit is reached only if the
                // assignment returns, and the using block disposes the transaction either way.
                using (var transaction = DistributionDependencyContent.TransactionManager.BeginTransaction(
                    "Setting version requirement on dependency",
                    TransactionPurpose.User))
                {
                    DistributionDependencyContent.VersionRequirement = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the requirement type for this dependency.
        /// </summary>
        public DistributionDependencyRequirementType RequirementType
        {
            get
            {
                return DistributionDependencyContent.RequirementType;
            }
            set
            {
                // Same transactional pattern as VersionRequirement, so combo box changes arrive
                // here through HandleSetRequirementType.
                using (var transaction = DistributionDependencyContent.TransactionManager.BeginTransaction(
                    "Setting RequirementType on dependency",
                    TransactionPurpose.User))
                {
                    DistributionDependencyContent.RequirementType = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Wraps a shared command so it acts on this item: the instance carries this view model as
        /// its parameter before being added with the given visual factory.
        /// </summary>
        private void AddCommandInstance(ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
        {
            var commandInstance = new ShellCommandInstance(command);
            commandInstance.SetParameter(this);
            context.Add(commandInstance, factory);
        }

        private void AddVersionDependencySelectorCommand(ICommandPresentationContext context)
        {
            // Worked example: supported [A, B] with current B gives A, B, B, and Distinct keeps
            // [A, B]. Supported [A] with current C gives [A, C], so a value that is no longer
            // supported still appears as the current one. The current value is captured when this
            // line runs, but the supported sequence is enumerated lazily whenever Choices is read.
            var requirementTypes = DistributionDependencyContent.SupportedVersionRequirements
                .Append(VersionRequirement)
                .Distinct()
                .Select(req => new ChoiceCommandParameterChoice(req, null, req.GetLocalizedEnumString()));
            var choices = new ChoiceCommandParameter
            {
                Choices = requirementTypes,
                Parameter = this
            };
            // The relay command's parameter is the ChoiceCommandParameter itself, whose Parameter
            // points back to this item; the label and a unique id built from the shared prefix
            // identify it in the pane.
            var commandInstance = new DistributionShellRelayCommand(HandleSetVersionRequirement, CanSetVersionRequirement)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_DistributionVersionCommand,
                UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "VersionDependencySelectorCommand"
            }.SetParameter(choices);
            context.Add(commandInstance, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        private bool CanSetVersionRequirement(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host,  DocumentEditSite site)
        {
            var choices = (ChoiceCommandParameter)parameter;
            // Resets Chosen to the model's current value each time the command state is queried,
            // so the selection shown follows the model.
            choices.Chosen = VersionRequirement;
            // Enabled only with at least two distinct choices; with exactly one, that single entry
            // is the current value.
            return choices.Choices.HasMoreThan(1);
        }

        private void HandleSetVersionRequirement(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choices = (ChoiceCommandParameter)parameter;
            // Goes through the property setter so the change is wrapped in a transaction; the
            // unboxing cast throws if Chosen is null or of another type.
            VersionRequirement = (DistributionDependencyVersionRequirement)choices.Chosen;
        }

        private void AddRequirementTypeSelectorCommand(ICommandPresentationContext context)
        {
            // Built the same way as the version requirement list: the supported types, plus the
            // current type if it is missing, with duplicates removed.
            var requirementTypes = DistributionDependencyContent.SupportedRequirementTypes
                .Append(RequirementType)
                .Distinct()
                .Select(req => new ChoiceCommandParameterChoice(req, null, req.GetLocalizedEnumString()));
            var choices = new ChoiceCommandParameter
            {
                Choices = requirementTypes,
                Parameter = this
            };
            var commandInstance = new DistributionShellRelayCommand(HandleSetRequirementType, CanSetRequirementType)
            {
                LabelTitle = MocCommon.Components.Resources.LocalizedStrings.DistributionDocument_DependencyRequirementType,
                UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "RequirementTypeSelectorCommand"
            }.SetParameter(choices);
            context.Add(commandInstance, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        private bool CanSetRequirementType(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choices = (ChoiceCommandParameter)parameter;
            choices.Chosen = RequirementType;
            // Same rule as CanSetVersionRequirement: resync Chosen, and enable only with more than
            // one choice.
            return choices.Choices.HasMoreThan(1);
        }

        private void HandleSetRequirementType(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choices = (ChoiceCommandParameter)parameter;
            RequirementType = (DistributionDependencyRequirementType)choices.Chosen;
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Header section: a 1x1 outer group wraps the shared five-by-five grid, and the groups
            // close in reverse order when the usings end.
            using(context.AddConfigurationPaneHeaderContent())
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory { NumberOfRows = 1, NumberOfColumns = 1 }))
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, _forConfigurationPaneHeaderInstance.Value))
            {
                context.AddHeaderIconCommand(IconCommand);

                // Declare a new ShellCommmandInstance with the command
                var distDisplayName = new ShellCommandInstance(DistributionCommands.DistributionDependencyDisplayNameCommand);
                // The command instance reads this item as its parameter, and its LabelTitle is
                // then reused as the text of the separate label.
                distDisplayName.SetParameter(this);
                // Add it to the panel
                context.Add(TopLabelPlaceholderCommand, new StaticTextFactory { Text = distDisplayName.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                // CreateLabel is false on both factories because the label is already its own
                // StaticText cell, placed through the placeholder command.
                context.Add(distDisplayName, new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });

                // Package name and maintainer repeat the label-then-value pattern, filling the
                // next grid entries in order.
                var distPackageName = new ShellCommandInstance(DistributionCommands.DistributionDependencyPackageNameCommand);
                distPackageName.SetParameter(this);
                context.Add(TopLabelPlaceholderCommand, new StaticTextFactory { Text = distPackageName.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                context.Add(distPackageName, new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });

                var distMaintainer = new ShellCommandInstance(DistributionCommands.DistributionDependencyMaintainerCommand);
                distMaintainer.SetParameter(this);
                // The maintainer label uses BottomLabelPlaceholderCommand, while the two rows
                // above use TopLabelPlaceholderCommand.
                context.Add(BottomLabelPlaceholderCommand, new StaticTextFactory { Text = distMaintainer.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                context.Add(distMaintainer, new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
            }

            // Body section: the version controls share a two-column group, while the requirement
            // type selector is added after that group closes, directly inside the dependency info
            // group.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(DistributionCommands.DistributionDependencyItemInfoGroupCommand))
            {
                // A 2-column generic group
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory() { NumberOfColumns = 2 }))
                {
                    AddVersionDependencySelectorCommand(context);

                    // Version text box bound through the shared
                    // DistributionDependencyVersionCommand, with this item as its parameter via
                    // AddCommandInstance.
                    AddCommandInstance(context, DistributionCommands.DistributionDependencyVersionCommand, new TextBoxFactory()
                    {
                        CreateLabel = false,
                    });
                }

                AddRequirementTypeSelectorCommand(context);
            }
        }

        /// <inheritdoc />
        public override ImageSource Icon => (ImageSource)ResourceHelpers.LoadImage(this, _smallIconPath);

        /// <summary>
        /// Gets a collection of <see cref="RenderData"/> collections that are shown in in DataViewer.
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // A new collection and icon data object are built on every get, centering the
                // 32x32 image.
                var iconData = new ViewModelIconData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    ImageUri = new ResourceUri(this, _largeIconPath),
                };

                // The collection holds exactly this one icon entry.
                return new RenderDataCollection(iconData.ToEnumerable());
            }
        }
    }
}
