/*
 * View model for a node that runs a VI through an installed interop executable. It puts a VI path
 * selector, an interop version drop-down and a warning line into the configuration pane, and it
 * writes each edit to the model inside a user transaction. When the VI path is set, it also picks
 * the installed interop version whose major.minor is at or above the VI's version, preferring the
 * requested bitness and then the oldest qualifying release. The static command handlers act on the
 * first VIInteropViewModel in the selection through its properties. ModelPropertyChanged turns
 * model changes back into notifications and redraws. The node is drawn as stacked nine-grid layers
 * sized from the model bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the VIInterop node.
    /// </summary>
    public sealed class VIInteropViewModel : NodeViewModel
    {
        /// <summary>
        /// Built once and shared by every instance's path selector, so the browse dialog offers
        /// only the single "vi" file filter.
        /// </summary>
        private static readonly FileDialogFilterCollection _viFilters = InitializeVIFilters();

        /// <summary>
        /// Command for setting the VIPath.
        /// </summary>
        public static readonly ShellSelectionRelayCommand VIPathCommand = new ShellSelectionRelayCommand(OnSetVIPath, OnCanSetVIPath) { UniqueId = "NI.LabVIEW.VI:VIInterop.PathCommand", LabelTitle = LocalizedStrings.VIPathCommandLabel };

        /// <summary>
        /// Command for setting the InteropVersion.
        /// </summary>
        public static readonly ICommandEx InteropVersionCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(OnSetInteropVersion, OnCanSetInteropVersion) { UniqueId = "NI.LabVIEW.VI:VIInterop.VersionCommand", LabelTitle = LocalizedStrings.InteropVersionCommandLabel, UIType = "dropDown" });

        /// <summary>
        /// Padding factor for VIInterop's bounds.
        /// </summary>
        public const int PaddingFactor = 3;

        /// <summary>
        /// The extension is wrapped as not localized, so translated builds keep filtering on the
        /// literal "vi".
        /// </summary>
        private static FileDialogFilterCollection InitializeVIFilters()
        {
            FileDialogFilterCollection filters = new FileDialogFilterCollection();
            FileDialogFilter viFiles = new FileDialogFilter(LocalizedStrings.VIInteropViewModel_VIs, LocalizationHelpers.NotLocalized("vi"));
            filters.Add(viFiles);
            return filters;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="element">The element.</param>
        public VIInteropViewModel(VIInterop element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the interop executable path of the version that best fits the desired interop version.
        /// </summary>
        /// <param name="installedInteropVersions">Dictionary of installed versions.</param>
        /// <param name="majorVersion">major version to match.</param>
        /// <param name="minorVersion">minor version to match.</param>
        /// <param name="is64Bit">desire 64 bit match.</param>
        /// <returns>Interop executable path for the desired version.</returns>
        internal static KeyValuePair<string, string> FindMostCompatibleInteropVersion(Dictionary<string, VIInterop.InstalledInteropVersionInfo> installedInteropVersions, uint majorVersion, uint minorVersion, bool is64Bit)
        {
            // Keeps versions at or above the requested major.minor: for 14.0 it keeps 14.0, 14.5
            // and 15.0 and drops 13.9. Entries whose bitness matches is64Bit sort first, because
            // true ranks above false when sorting descending. Within each group the lowest major
            // and then the lowest minor wins, so a matching-bitness 15.0 beats a non-matching
            // 14.0.
            var interopVersionInfo = installedInteropVersions.Values.Where(t => t.MajorVersion > majorVersion || (t.MajorVersion == majorVersion && t.MinorVersion >= minorVersion))
                .OrderByDescending(t => t.Bitness == (is64Bit ? VIInterop.InteropBitness.Bitness64 : VIInterop.InteropBitness.Bitness32))
                .ThenBy(t => t.MajorVersion)
                .ThenBy(t => t.MinorVersion)
                .FirstOrDefault();

            // FirstOrDefault yields the default value when nothing qualifies. Comparing against
            // that default detects the no-match case and returns a pair of nulls, which callers
            // test through Key.
            if (interopVersionInfo.Equals(default(VIInterop.InstalledInteropVersionInfo)))
            {
                 return new KeyValuePair<string, string>(null, null);
            }

            // get interop version string corresponding to the interop object, used to indicate what version of LabVIEW made the VI that was loaded
           return new KeyValuePair<string, string>(installedInteropVersions.First(t => t.Value.Equals(interopVersionInfo)).Key, interopVersionInfo.InteropInstallationPath);
        }

        /// <summary>
        /// Called to create command content for this view model.
        /// </summary>
        /// <remarks>
        /// Override this method in a derived class to populate the given context with items related to this view model. The
        /// ICommandPresentationContext is dirty whenever the IViewModel changes and items are grouped together if the related view models
        /// contain the same value.
        /// </remarks>
        /// <param name="context">Context to populate <see cref="ICommand"/>'s on.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content goes in first; this node's items then go into the behavior group of the
            // configuration pane.
            base.CreateCommandContent(context);

            // The using scopes end the pane section and the group on dispose, so only the items
            // added inside them fall into that group.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(VIPathCommand, new PathSelectorFactory
                    {
                        Filters = _viFilters,
                        BrowseOption = BrowseOption.File,
                    });

                    // The version command is one static instance shared by all nodes. Its choice
                    // list is rebuilt every time content is created, so it matches the versions
                    // installed at that moment.
                    var interopVersionCommand = InteropVersionCommand;
                    var choices = new List<ChoiceCommandParameterChoice>();
                    // Choices follow the release ordering, with the highest major first. Each
                    // dictionary key serves as both the choice value and its label, which is why
                    // OnSetInteropVersion can use the chosen value as a key.
                    foreach (var version in GetInteropVersionsOrderedByRelease().Select(t => t.Key))
                    {
                        choices.Add(new ChoiceCommandParameterChoice(version, PlatformImage.NullImage, version));
                    }

                    interopVersionCommand.SetParameter(new ChoiceCommandParameter { Choices = choices });
                    context.Add(interopVersionCommand, ChoiceComboBoxFactory.ForConfigurationPane);

#pragma warning disable SA1312
                    // A label-less, red, italic, medium-weight text item that shows the VI Server
                    // connection warning below the path and version controls.
                    var errorTextCommand = new ShellRelayCommand().SetParameter(new TextCommandParameter { Italicize = true, Brush = Brushes.Red, FontWeight = FontWeights.Medium });
#pragma warning restore SA1312

                    errorTextCommand.UniqueId = "NI.LabVIEW.VI:VIInterop.ErrorTextCommand";
                    context.Add(errorTextCommand, new StaticTextFactory()
                    {
                        Text = LocalizedStrings.VIServerConnectionOpenedWarning,
                        CreateLabel = false,
                        TextWrapping = System.Windows.TextWrapping.Wrap,
                    });
                }
            }
        }

        /// <summary>
        /// Property for the VI Path.
        /// </summary>
        public string VIPath
        {
            get
            {
                // Reads the path from the VIInterop model behind this view model.
                return (string)GetProperty((VIInterop e) => e.VIPath);
            }

            set
            {
                // The path and any version change derived from it share one user transaction, so
                // they commit and undo as one unit.
                using (var transaction = TransactionManager.BeginTransaction("Set VIPath", TransactionPurpose.User))
                {
                    // If installed interop versions contain a version that corresponds to the loaded vi's major and minor version number, 
                    // then we should set the interop version to match that found version.
                    Execute<VIInterop>(model =>
                    {
                        model.VIPath = value;
                        // Major version, minor version and bitness are read through GetProperty
                        // after the new path has been assigned on the model, and the match is
                        // taken from the static list of installed versions.
                        var interopVersion = FindMostCompatibleInteropVersion(VIInterop.InstalledInteropVersions, (uint)GetProperty((VIInterop e) => e.MajorVersion),
                            (uint)GetProperty((VIInterop e) => e.MinorVersion), (bool)GetProperty((VIInterop e) => e.Is64Bit));

                        // A null key means no installed version qualifies. In that case the model
                        // keeps whatever interop version it already had.
                        if (interopVersion.Key != null)
                        {
                            model.InteropVersion = interopVersion.Key;
                        }
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Property for the interop version corresponding to the interop object, used to indicate what version of LabVIEW made the VI that was loaded.
        /// </summary>
        public KeyValuePair<string, string> InteropVersion
        {
            get
            {
                // Pairs the version key with its install path. The setter writes back only the
                // key, so the path in Value is ignored on set.
                return (KeyValuePair<string, string>)GetProperty((VIInterop e) => new KeyValuePair<string, string>(e.InteropVersion, e.InteropVersionInstallPath));
            }

            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set InteropVersion", TransactionPurpose.User))
                {
                    Execute<VIInterop>(model =>
                    {
                        // Only the key is written; the install path in value.Value is not stored
                        // here.
                        model.InteropVersion = value.Key;
                    });

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Processes model property changes and updates the view model accordingly.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The property name.</param>
        /// <param name="transactionItem">The property transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A new path changes the VI name drawn on the node, so the node is re-rendered as well
            // as notified.
            if (propertyName == VIInterop.VIPathPropertyId)
            {
                InvalidateRender();
                NotifyPropertyChanged(VIInterop.VIPathPropertyId);
            }

            // A change to either the key or the install path raises one notification under the
            // version id, because the InteropVersion property returns both together.
            if (propertyName == VIInterop.InteropVersionPropertyId || propertyName == VIInterop.InteropVersionInstallPathPropertyId)
            {
                NotifyPropertyChanged(VIInterop.InteropVersionPropertyId);
            }
        }

        /// <summary>
        /// Uses the text of a text parameter, or an empty string for any other parameter type, and
        /// assigns it through the transactional VIPath setter of the first VIInterop view model in
        /// the selection. First throws if the selection holds none.
        /// </summary>
        private static void OnSetVIPath(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            string text = string.Empty;
            ITextCommandParameter textCommandParameter = parameter as ITextCommandParameter;
            if (textCommandParameter != null)
            {
                text = textCommandParameter.Text;
            }

            var viInterop = selection.OfType<VIInteropViewModel>().WhereNotNull().First();
            viInterop.VIPath = text;
        }

        /// <summary>
        /// Fills the parameter text with the current path of the first selected VIInterop view
        /// model, so the path box shows the model's value. It returns true in every case, so the
        /// command is never disabled.
        /// </summary>
        private static bool OnCanSetVIPath(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as ITextCommandParameter;

            if (commandParameter != null)
            {
                commandParameter.Text = selection.OfType<VIInteropViewModel>().First(vm => vm != null).VIPath;
            }

            return true;
        }

        private static void OnSetInteropVersion(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var viInterop = selection.OfType<VIInteropViewModel>().WhereNotNull().First();
            // The chosen value is the version key, because the choices were built with the key as
            // their value.
            var chosen = ChoiceCommandParameter.GetChosen(parameter).ToString();
            // The install path is looked up again from InstalledInteropVersions; the dictionary
            // indexer throws if that key is no longer present.
            var decodedVersion = new KeyValuePair<string, string>(chosen, VIInterop.InstalledInteropVersions[chosen].InteropInstallationPath);
            viInterop.InteropVersion = decodedVersion;
        }

        /// <summary>
        /// Syncs the drop-down with the model, and only when at least one interop version is
        /// installed. A node with no version shows the first entry of the release ordering (highest
        /// major); otherwise it shows the node's own key.
        /// </summary>
        private static bool OnCanSetInteropVersion(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as ChoiceCommandParameter;
            if (commandParameter != null && VIInterop.InstalledInteropVersions.Any())
            {
                var viInterop = selection.OfType<VIInteropViewModel>().First(vm => vm != null);

                // A null key means the model has no interop version set. This only sets the
                // parameter's chosen value and does not write the model.
                if (viInterop.InteropVersion.Key == null)
                {
                    // First finds an entry here because the Any check above requires at least one
                    // install.
                    var interopVersion = GetInteropVersionsOrderedByRelease().First();
                    ChoiceCommandParameter.SetChosen(commandParameter, interopVersion.Key);
                }
                else
                {
                    ChoiceCommandParameter.SetChosen(commandParameter, viInterop.InteropVersion.Key);
                }
            }

            return true;
        }

        /// <summary>
        /// Highest major first, then ascending Bitness within a major. The minor version plays no
        /// part, so entries with equal major and bitness keep the dictionary's enumeration order.
        /// </summary>
        private static IOrderedEnumerable<KeyValuePair<string, VIInterop.InstalledInteropVersionInfo>> GetInteropVersionsOrderedByRelease()
        {
            return VIInterop.InstalledInteropVersions.OrderByDescending(v => v.Value.MajorVersion).ThenBy(v => v.Value.Bitness);
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The body rectangle is computed first because its width and height size both the
                // harness ring and the name text.
                var iconData = GetInteropIcon();
                yield return HarnessBorder;
                yield return GetHarnessRing(new SMSize(iconData.Width, iconData.Height));
                yield return iconData;
                yield return TopIcon;
                yield return GetVIName(new SMSize(iconData.Width, iconData.Height));
            }
        }

        /// <summary>
        /// Shows only the file name: the text after the last backslash, so "a\b\Main.vi" becomes
        /// "Main.vi". With no backslash, LastIndexOf gives -1 and Substring(0) keeps the whole
        /// string, while a null or empty path is used as is. The text becomes a nine-grid path list
        /// PaddingFactor smaller than size in each dimension, with margins of 7 left, 23 top and 4
        /// right and bottom.
        /// </summary>
        internal NineGridData GetVIName(SMSize size)
        {
            NationalInstruments.SourceModel.TextModel textModel = NationalInstruments.SourceModel.TextModel.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
            textModel.SizeMode = NationalInstruments.SourceModel.TextModelSizeMode.SizeToParent;
            textModel.Text = string.IsNullOrEmpty(VIPath) ? VIPath : VIPath.Substring(VIPath.LastIndexOf("\\", StringComparison.Ordinal)  + 1);
            var data = (NationalInstruments.Core.NineGridPathList)NationalInstruments.SourceModel.NineGridConversionHelper.ToNineGrid(textModel, new Rect(0.0, 0.0, size.Width - PaddingFactor, size.Height - PaddingFactor), true)[0].Source;

            var iconData = new NineGridData(data);
            iconData.Margin = new SMThickness(7, 23, PaddingFactor + 1, PaddingFactor + 1);
            return iconData;
        }

        /// <summary>
        /// The ring adds back what GetInteropIcon removed from the model bounds: width plus 8 and
        /// height plus 27. A 112 by 63 body therefore gives a 120 by 90 ring, the full bounds.
        /// Slicing keeps 7 units at the left, right and bottom and 26 at the top from stretching.
        /// </summary>
        private NineGridData GetHarnessRing(SMSize size)
        {
            const int Left = 7;
            const int Top = 26;
            const int Right = 7;
            const int Bottom = 7;
            ViewModelImageData iconData = new ViewModelImageData(this)
            {
                ImageUri = new ResourceUri(this, "Design/Resources/VIInteropHarnessRing"),
                Slicing = new SMThickness(Left, Top, Right, Bottom),
                // Use the width available in the icon
                Height = size.Height + 23 + PaddingFactor + 1,
                Width = size.Width + PaddingFactor + 1 + PaddingFactor + 1,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top,
            };
            return iconData;
        }

        /// <summary>
        /// The body fills the model bounds less its margins, which are 4 units at the left, right
        /// and bottom and 23 at the top. Bounds of 120 by 90 therefore give a 112 by 63 rectangle,
        /// and the 7-unit slicing keeps its corners from stretching.
        /// </summary>
        private NineGridData GetInteropIcon()
        {
            var iconData = StockAssets.GetLightPrimitiveRectangle(this);
            iconData.Margin = new SMThickness(PaddingFactor + 1, 23, PaddingFactor + 1, PaddingFactor + 1);
            iconData.Slicing = new SMThickness(7);

            // Use the width available in the icon
            iconData.Height = Model.Bounds.Height - 23 - PaddingFactor - 1;
            iconData.Width = Model.Bounds.Width - PaddingFactor - 1 - PaddingFactor - 1;

            iconData.HorizontalAlignment = HorizontalAlignment.Center;
            iconData.VerticalAlignment = VerticalAlignment.Top;
            return iconData;
        }

        /// <inheritdoc />
        public override IEnumerable<NineGridData> IconData
        {
            // A single fixed image, independent of the VI path and version.
            get
            {
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, "Design/Resources/VIInterop")
                };
            }
        }

        /// <inheritdoc />
        public override bool CanChangeTemplate
        {
            get { return false; }
        }
        
        /// <summary>
        /// Anchored top-left, with a 23-unit top band and 7-unit sides and bottom kept unstretched.
        /// The 23 matches the top margin that the body and name text leave free.
        /// </summary>
        private NineGridData HarnessBorder
        {
            get
            {
                const int Left = 7;
                const int Right = 7;
                ViewModelImageData harnessBorder = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, "Design/Resources/VIInteropHarness"),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Slicing = new SMThickness(Left, 23, Right, 7)
                };
                return harnessBorder;
            }
        }

        /// <summary>
        /// Centered horizontally, 2 units below the node's top edge.
        /// </summary>
        private NineGridData TopIcon
        {
            get
            {
                var icon = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, "Design/Resources/VIInteropTop"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new SMThickness(0, 2, 0, 0)
                };
                return icon;
            }
        }
    }
}
