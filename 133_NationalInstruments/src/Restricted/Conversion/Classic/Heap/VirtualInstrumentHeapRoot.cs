/*
 * Acts as the root object of a classic VI heap during conversion and drives how its parts are
 * placed into the new VI model. DoPreTraversalAsync checks that the front panel root is a
 * SuperCluster and fixes the front panel layout width before any child is parsed. Children yields
 * the connector pane, front panel and block diagram in that order. PreChildTraversed and
 * PostChildTraversed push and pop the matching diagram or layout control on the context around
 * each child, so that its XML is parsed into the right model. DoPostTraversalAsync then adds a
 * placeholder when there is no block diagram, converts reentrancy, and copies the description,
 * title, panel and window settings, localized strings and menu file reference, committing
 * transactions between steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using VirtualInstrument = NationalInstruments.Conversion.Classic.VI.VirtualInstrument;
using ConnectorPane = NationalInstruments.Conversion.Classic.Heap.ConnectorPane;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class VirtualInstrumentHeapRoot : BasicObject
    {
        /// <summary>
        /// The classic VI whose front panel and block diagram supply this root's children.
        /// </summary>
        private readonly VirtualInstrumentBase _oldVirtualInstrument;
        /// <summary>
        /// SetPanelProperties treats this color and the next one as defaults and does not copy
        /// either as a background.
        /// </summary>
        private readonly Color _cgOldFrontPanelDefaultBackgroundColor = Color.FromArgb(255, 179, 179, 179); // CG3 front panel color
        private readonly Color _cgFrontPanelDefaultBackgroundColor = Color.FromArgb(255, 226, 226, 226); // CG4+ front panel color
        /// <summary>
        /// These masks are tested against FPWinStyle and RTAlrirenStyle in
        /// SetWindowedPanelProperties.
        /// </summary>
        private const uint AllowUserToMinimizeWindow = 32;
        private const uint AllowUserToCloseWindow = 8;
        private const uint ShowMenuBar = 16;

        public VirtualInstrumentHeapRoot(VirtualInstrumentBase oldVirtualInstrument)
        {
            _oldVirtualInstrument = oldVirtualInstrument;
        }

        private ConnectorPane ConnectorPane
        {
            // This is null when the front panel or its root is null. A root of any type other than
            // SuperCluster makes the cast throw, and DoPreTraversalAsync rejects such roots.
            get { return ((SuperCluster)FrontPanel?.Root)?.ConnectorPane; }
        }

        private OHExtension BlockDiagramRoot
        {
            get { return _oldVirtualInstrument.BlockDiagram; }
        }

        private OHExtension FrontPanel
        {
            get { return _oldVirtualInstrument.FrontPanel; }
        }

        internal override System.Threading.Tasks.Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // The is test is false for a null root as well, so a missing root also throws.
            if (!(_oldVirtualInstrument.FrontPanel.Root is SuperCluster))
            {
                throw new InvalidStateException("Expected the classic FrontPanel root to be a non-null SuperCluster");
            }

            // The front panel view element's bounding rectangle doesn't get stored in the xml because that component is lazily instantiated
            // and is created before the xml is laid out.  So we need to set the width/height here to make sure any bounds set as the children
            // get parsed don't get overridden.
            context.VirtualInstrument.FrontPanelLayoutControl.Width = (int)GuidelinePanelModel.GetDefaultFrontPanelWidth(context.VirtualInstrument.FrontPanel.ResizablePanel);
            return AsyncHelpers.CompletedTask;
        }

        // We push the VI's FrontPanel and BlockDiagram onto the ConversionContext stacks so that the XML is parsed into the correct model.
        internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            // Children are matched by reference. Each push here must be paired with the pop in
            // PostChildTraversed, or the children parsed later would land in the wrong diagram or
            // layout control.
            if (child == BlockDiagramRoot)
            {
                context.VirtualInstrument.PushDiagram(context.VirtualInstrument.BlockDiagram);
            }

            if (child == FrontPanel)
            {
                context.VirtualInstrument.PushLayoutControl(context.VirtualInstrument.FrontPanelLayoutControl);
            }
        }

        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // Absent parts are skipped, so the sequence is empty when all three are null.
                if (ConnectorPane != null)
                {
                    yield return ConnectorPane;
                }

                if (FrontPanel != null)
                {
                    yield return FrontPanel;
                }

                if (BlockDiagramRoot != null)
                {
                    yield return BlockDiagramRoot;
                }
            }
        }

        // We reverse the push operations in the PreChildTraversed so that the XML is parsed into the correct model.
        internal override void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
            // The pops mirror the pushes in PreChildTraversed for the same child.
            if (child == BlockDiagramRoot)
            {
                context.VirtualInstrument.PopDiagram();
            }

            if (child == FrontPanel)
            {
                context.VirtualInstrument.PopLayoutControl();
            }
        }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // With no block diagram, the diagram is pushed only long enough to add a
            // stripped-diagram placeholder node at (0,100) and a note comment covering
            // (0,0)-(100,100), and then it is popped.
            if (BlockDiagramRoot == null)
            {
                context.VirtualInstrument.PushDiagram(context.VirtualInstrument.BlockDiagram);

                // If no block diagram is present, add a dummy placeholder node for clarity, and
                // add a note to the block diagram indicating that the block diagram was stripped.
                ClassicConversionHelpers.AddDummyPlaceholderNode(context, new Rectangle(0, 100, 10, 10), new Terminal[] { }, "StrippedBlockDiagram",
                    ConversionMessageFactory.BlockDiagramAddedToVI(), false);
                var comment = context.VirtualInstrument.CreateDecoration<NationalInstruments.MocCommon.SourceModel.Comment>();
                comment.Text = ConversionMessageFactory.BlockDiagramAddedToVI().Text;
                context.VirtualInstrument.AddDecoration(comment, new Rectangle(0, 0, 100, 100));

                context.VirtualInstrument.PopDiagram();
            }

            // Commits the work so far before reentrancy is converted. The cast below throws if the
            // definition is not a VI SourceModel VirtualInstrument. Reentrancy uses the entry's
            // conversion behavior, or a new VIConversionBehavior when the entry has none.
            context.VirtualInstrument.CommitAndBeginNewTransaction();
            NationalInstruments.VI.SourceModel.VirtualInstrument virtualInstrumentModel = (NationalInstruments.VI.SourceModel.VirtualInstrument)context.VirtualInstrument.VirtualInstrumentDefinition;
            (context.ClassicConverter.ConversionEntry.ConversionBehavior ?? new VIConversionBehavior()).ConvertReentrancy(context);

            // This is done after reentrancy conversion so that we can replace the
            // instances mapped to the reentrant subVI (which may have been created by reentrancy conversion)
            context.VirtualInstrument.CommitAndBeginNewTransaction();
            if (!context.Settings.DoNotCopyDescriptions)
            {
                // The classic description is converted to HTML before it is stored.
                UserCreatedDocumentation.SetUserCreatedDescription(virtualInstrumentModel, ClassicConversionHelpers.StringToHtml(context.OldVirtualInstrument.VIDescription));
            }

            // A window title sets both the VI's CustomTitle and the title option.
            // SetWindowedPanelProperties sets the option again and also sets the panel Title.
            if (context.OldVirtualInstrument.WindowTitle != null)
            {
                ((NativeFrontPanel)virtualInstrumentModel.FrontPanel).WindowTitleOption = WindowTitleOption.Title;
                virtualInstrumentModel.CustomTitle = context.OldVirtualInstrument.WindowTitle;
            }

            SetPanelProperties(context, virtualInstrumentModel);
            SetWindowedPanelProperties(context, virtualInstrumentModel);

            var defaultFrontPanelSize = new SMSize(GuidelinePanelModel.GetDefaultFrontPanelWidth(virtualInstrumentModel.FrontPanel.ResizablePanel), GuidelinePanelModel.GetDefaultFrontPanelHeight(virtualInstrumentModel.FrontPanel.ResizablePanel));
            // The front panel bounds are adjusted around its children, using the default size for
            // the panel's resizable panel.
            CoreBatchRule.AutoAdjustParentBoundsAroundChildren(virtualInstrumentModel.FrontPanel, defaultFrontPanelSize, 0);

            TestLogger.LogCommandLine("DoNotCopyDescriptions", context.Settings.DoNotCopyDescriptions);
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            try
            {
                // The target dictionary is the current culture's dictionary when the requested
                // culture equals the current culture; otherwise it is the requested culture's own
                // dictionary. Each localized property collected during conversion is written under
                // its resource key, and a repeated key keeps the last string.
                if (context.Settings.ShouldLocalize())
                {
                    // If we use this constructor, then the plugin will extract out all the strings for us from the classic file.
                    TestLogger.LogCommandLine("FileCulture", context.Settings.LocalizedCulture.Name);
                    var fileDictionary = context.ClassicConverter.GetLocalizedStringsDictionary(CultureInfo.CurrentCulture);
                    LocalizedStringsDictionary destDictionary = context.Settings.LocalizedCulture.Equals(CultureInfo.CurrentCulture) ?
                                                                                fileDictionary :
                                                                                context.ClassicConverter.GetLocalizedStringsDictionary(context.Settings.LocalizedCulture);
                    foreach (var entry in context.LocalizedProperties)
                    {
                        var key = ElementLocalizationHelpers.GetLocalizedAttributeResourceKey(entry.ConvertedElement, entry.LocalizedProperty, null);
                        destDictionary[key] = entry.LocalizedString;
                    }
                }
                else if (context.OldVirtualInstrument.GetLocalizationStatus() == LocalizationPolicy.Localize)
                {
                    // Without a localization setting, a VI whose policy is Localize only has its
                    // current culture dictionary requested.
                    context.ClassicConverter.GetLocalizedStringsDictionary(CultureInfo.CurrentCulture);
                }
            }
            catch (ArgumentException)
            {
                // Failures to build a dictionary are logged and conversion continues. An
                // XmlException gets the message about non-printable characters.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorCreatingLocalizationDictionary());
            }
            catch (InvalidOperationException)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorCreatingLocalizationDictionary());
            }
            catch (XmlException)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters());
            }

            ConvertMenuFileReference(context);

            return AsyncHelpers.CompletedTask;
        }

        private void SetPanelProperties(BasicObjectConversionContext context, NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            // If any step in this chain is missing or of another type, the background is left
            // unchanged.
            var superCluster = context.OldVirtualInstrument.FrontPanel.Root as SuperCluster;
            var pane = superCluster?.PaneHierachy as Pane;
            var contentRect = pane?.FindPart(PartID.ContentRect) as Cosmetic;
            if (contentRect != null)
            {
                Color oldBackgroundColor = contentRect.BackColor;
                // The color is copied only when it differs from both defaults. An ARGB
                // (255,226,226,226) panel is left alone, while a white panel becomes a solid white
                // brush that keeps the source alpha.
                if (oldBackgroundColor != _cgFrontPanelDefaultBackgroundColor
                    && oldBackgroundColor != _cgOldFrontPanelDefaultBackgroundColor)
                {
                    vi.FrontPanel.Background = new SMSolidColorBrush(oldBackgroundColor.A, oldBackgroundColor.R, oldBackgroundColor.G, oldBackgroundColor.B);
                }
            }
        }

        private void SetWindowedPanelProperties(BasicObjectConversionContext context, NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            // The cast throws if the front panel is not a NativeFrontPanel.
            var fp = (NativeFrontPanel)vi.FrontPanel;
            if (context.OldVirtualInstrument.WindowTitle == null)
            {
                fp.WindowTitleOption = WindowTitleOption.Filename;
            }
            else
            {
                fp.WindowTitleOption = WindowTitleOption.Title;
                fp.Title = context.OldVirtualInstrument.WindowTitle;
            }
            // Each option is a bit test on FPWinStyle. A value of 40 (32+8) enables both close and
            // minimize, while 16 alone enables neither.
            fp.AllowClose = (context.OldVirtualInstrument.SaveRecord.FPWinStyle & AllowUserToCloseWindow) == AllowUserToCloseWindow;
            fp.AllowMinimize = (context.OldVirtualInstrument.SaveRecord.FPWinStyle & AllowUserToMinimizeWindow) == AllowUserToMinimizeWindow;
            // When the menu bar bit is set, the application menu is shown and the converted menu
            // model is created if it does not exist yet.
            if ((context.OldVirtualInstrument.SaveRecord.RTAlrirenStyle & ShowMenuBar) == ShowMenuBar)
            {
                fp.ShowApplicationMenu = true;
                ((ClassicConverter)context.ClassicConverter).GetOrCreateConvertedMenuModel();
            }

            // A Monitor of 0 leaves ScreenIndex unchanged. Any other value is reduced by one, so 2
            // gives ScreenIndex 1.
            if (context.OldVirtualInstrument.FrontPanel.Monitor != 0)
            {
                fp.PanelExecutionWindowModel.ScreenIndex = context.OldVirtualInstrument.FrontPanel.Monitor - 1;
            }

            switch (context.OldVirtualInstrument.FrontPanel.Type)
            {
                // UnchangedPosition and Centered both map to a centered startup location. Values
                // not listed here leave the window settings untouched.
                case WindowStartupLocation.UnchangedPosition:
                case WindowStartupLocation.Centered:
                    fp.PanelExecutionWindowModel.StartupLocation = SMWindowStartupLocation.CenterScreen;
                    break;
                case WindowStartupLocation.Maximized:
                    fp.PanelExecutionWindowModel.WindowState = SMWindowState.Maximized;
                    break;
                case WindowStartupLocation.Minimized:
                    fp.PanelExecutionWindowModel.WindowState = SMWindowState.Minimized;
                    break;
                case WindowStartupLocation.Custom:
                    fp.PanelExecutionWindowModel.StartupLocation = SMWindowStartupLocation.Manual;
                    // Note: In classic VI, when the "Use Current Window Position" option was set on the front panel settings dialog,
                    // RuntimeLeft and RuntimeTop could be negative.
                    // This is not supported in Fuse VI, so we clamp to 0.
                    if (context.OldVirtualInstrument.FrontPanel.UseStoredPos == 1)
                    {
                        // The message is logged whenever a stored position is used, even if
                        // neither coordinate was negative. For example, RuntimeLeft -20 becomes 0.
                        fp.PanelExecutionWindowModel.ManualLeft = Math.Max((short)0, context.OldVirtualInstrument.FrontPanel.RuntimeLeft);
                        fp.PanelExecutionWindowModel.ManualTop = Math.Max((short)0, context.OldVirtualInstrument.FrontPanel.RuntimeTop);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.CustomWindowPositionCoordinateSystemChanged());
                    }
                    else
                    {
                        // Note: In classic VI, when the "Use Current Window Position" option was not set on the front panel settings dialog,
                        // the RuntimeLeft and RuntimeTop values were overwritten by the system's window size on read by the file loader.
                        // To be as close to the run-time behavior as possible, we set the window position to the current window position.
                        fp.PanelExecutionWindowModel.ManualLeft = Math.Max(0, context.OldVirtualInstrument.FrontPanel.Origin.X - 4);
                        // For example, Origin (100,50) gives left 96 and top 21, and an Origin Y
                        // of 10 is clamped to a top of 0.
                        fp.PanelExecutionWindowModel.ManualTop = Math.Max(0, context.OldVirtualInstrument.FrontPanel.Origin.Y - 29);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.UseCurrentWindowPositionNotSupported());
                    }
                    break;
            }
        }

        private void ConvertMenuFileReference(BasicObjectConversionContext context)
        {
            var oldVi = context.OldVirtualInstrument as VirtualInstrument;
            // This runs only when the old VI is a VirtualInstrument with a non-empty runtime menu
            // path.
            if (oldVi != null && !oldVi.RuntimeMenuPath.IsNullOrEmpty())
            {
                // Standalone conversions have no conversion entries to look up, so the reference
                // is reported and skipped.
                if (context.IsStandaloneFileConversion)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.MenuFileReferenceNotSupportedForStandaloneVI());
                    return;
                }

                context.VirtualInstrument.CommitAndBeginNewTransaction();

                ConversionEntry result;
                // A path that cannot be resolved is handled the same way as an entry that cannot
                // be found.
                if (oldVi.TryResolvePath(oldVi.RuntimeMenuPath, out LVPath resolvedPath))
                {
                    result = context.ClassicConverter.ConversionEntry.ConversionEntryManager.FindEntry(resolvedPath);
                }
                else
                {
                    result = null;
                }

                if (result != null)
                {
                    // Only a definition-generating converter sets the menu target, using its
                    // relative dependency name. An entry with any other converter leaves the
                    // target unset and logs nothing.
                    if (result.Converter is DefinitionGeneratingConverter definitionGeneratingConverter)
                    {
                        ((ClassicConverter)context.ClassicConverter).GetOrCreateConvertedMenuModel().Target = definitionGeneratingConverter.RelativeDependencyName;
                    }
                }
                else
                {
                    // The unresolved menu path is included in the message so that it can be
                    // identified.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.MenuFileReferenceNotFound(oldVi.RuntimeMenuPath.ToString()));
                }
            }
        }
    }
}
