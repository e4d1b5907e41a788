/*
 * Builds the path selector visual for a model element and keeps the two in step. Model properties
 * are pushed into the visual through SetProperty. Path edits made in the visual are written back
 * to the model in a data transaction. Behavior settings are written back from the runtime visual
 * when a run finishes. SetProperty raises _inSetProperty so that path changes it causes itself are
 * not echoed back into the model. The parser chosen in CreateView is shared with
 * CreateCommandContent, so the default-path command matches the control only once the view has
 * been created.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// A visual view model for the Path Selector.
    /// </summary>
    public class PathSelectorViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Set only for the duration of SetProperty, so OnPathChanged can tell a model-driven path
        /// change from a user edit.
        /// </summary>
        private bool _inSetProperty;
        /// <summary>
        /// Starts as the native (Windows) parser; CreateView replaces it with the view's Linux parser when
        /// the target formats its paths for Linux, so the default-path command parses the same way the
        /// control displays.
        /// </summary>
        private IPathParser _pathParser = PathParserFactory.CreateOrGetPathParser(NIPathDisplayFormatter.Windows);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">The model.</param>
        public PathSelectorViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc /> 
        public override object CreateView()
        {
            PathSelector pathSelector = new PathSelector();

            // Stays null when there is no edit control, and the focus behavior is then attached
            // without an edit panel.
            PlatformVisual templateTarget = null;
            if (EditControl != null)
            {
                // panel edit reference is null in other scenarios such as ActiveX control
                templateTarget = EditControl.EditPanel;
            }

            // Turn this on so that we can still perform tooltip authoring when the control is disabled.
            // Also for graying a named control that is in an array we need it (we don't want to gray the array member).
            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(pathSelector, templateTarget);

            // Only edits that arrive outside SetProperty reach the model through this handler.
            pathSelector.PathChanged += OnPathChanged;

            if (PathTargetHelper.GetTargetDisplayFormatter(Model) == NIPathDisplayFormatter.Linux)
            {
                // Originally, path selector was using a default path parser that was different than path's parser
                // creating a mismatch forcing virtual paths to be displayed as native paths.
                // Set path parser to match.
                pathSelector.PathParser = PathParserFactory.CreateOrGetPathParser(NIPathDisplayFormatter.Linux);
                // Kept so that CreateCommandContent hands the default-path editor the same Linux
                // parser the control uses.
                _pathParser = pathSelector.PathParser;
            }

            // This catch-all filter is added first, so Filters holds one entry until SetProperty
            // adds a user filter in front of it.
            pathSelector.Filters.Add(new FileDialogFilter(LocalizedStrings.NativeFileDialog_AllFilesPatternLabel, new string[] { "*" }));
            return pathSelector;
        }

        /// <summary>
        /// Adjusts the height and minimum height when the font changes.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "Font" || propertyName == "FontFamily" || propertyName == "FontSize" || propertyName == "FontStyle")
            {
                // Only a forward property edit resizes the control, and the cast in
                // GetOldFontWhenFontChanged presumably depends on the PropertyTransactionItem
                // check.
                if (transactionItem.State == TransactionState.Undone || transactionItem.State == TransactionState.RolledBack || !(transactionItem is PropertyTransactionItem))
                {
                    return;
                }

                var oldFont = GetOldFontWhenFontChanged(transactionItem);
                // A font setting that ends with the same value leaves the size untouched.
                if (oldFont == Model.Font)
                {
                    return;
                }

                var oldMinHeight = FontSettingHelpers.CalculateMinHeight(oldFont);
                // Only the difference is applied, so any extra minimum height the user already set
                // is kept.
                var minHeightChange = FontSettingHelpers.CalculateMinHeight(Model.Font) - oldMinHeight;
                // Worked example: an old font minimum of 20, a new one of 26 and a current
                // MinHeight of 22 give 22 + 6 = 28. A shrinking font can never go below the
                // model's default MinHeight.
                var newMinHeight = Math.Max(Model.MinHeight + minHeightChange, (float)((UIModel)Model).DefaultValue(VisualModel.MinHeightSymbol));

                this.TransactionManager.TransactViewControlsSizeBehavior("Change control height and minimum height", () =>
                {
                   // Height grows so that it is never left below the new minimum, but it is never
                   // reduced here.
                   if (newMinHeight > Model.Height)
                    {
                        Model.Height = newMinHeight;
                    }

                    Model.MinHeight = newMinHeight;
                });
            }
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // A model that is not directional yields the default value rather than failing.
                var definedDirection = (Model as IDirectionalControl).GetValueOrDefault(x => x.Directionality);
                // The directionality value is appended to the resource name, giving one foreground
                // image per direction.
                return new ResourceUri(typeof(PathSelectorViewModel), string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/NeutralPath{0}", definedDirection));
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            try
            {
                // The finally block clears the flag even when a cast of value throws.
                _inSetProperty = true;

                PathSelector pathSelector = ProxiedElement as PathSelector;
                // Without a path selector view, every property goes to the base class.
                if (pathSelector == null)
                {
                    base.SetProperty(identifier, value);
                    return;
                }

                switch (identifier.Name)
                {
                    case "Path":
                        // This raises PathChanged, which OnPathChanged ignores because the flag is
                        // set.
                        pathSelector.Path = (NIPath)value;
                        break;

                    case "Filter":
                        FileDialogFilter filter = GetOrCreateFilter(pathSelector);
                        string filterStr = (string)value;
                        // A blank or whitespace filter string clears the extensions instead of
                        // being parsed.
                        filter.Extensions = !string.IsNullOrWhiteSpace(filterStr) ? PathSelectorModel.ParseFilterExtensions(filterStr) : new string[0];
                        break;

                    case "FilterLabel":
                        filter = GetOrCreateFilter(pathSelector);
                        filter.Label = (string)value;
                        break;

                    case "InitialDirectory":
                        pathSelector.InitialDirectory = (string)value;
                        break;

                    case "InteractionMode":
                        PathSelectorInteractionModes interactionMode = (PathSelectorInteractionModes)value;
                        // A read-only mode (no text input, no browse dialog) is drawn as an indicator.
                        if (interactionMode == PathSelectorInteractionModes.ReadOnly)
                        {
                            pathSelector.InteractionMode = PathSelectorInteractionModes.ReadOnly;
                            // A read-only mode is drawn as an indicator, and every other mode
                            // turns indicator rendering back off.
                            ViewAppearance.SetRenderIndicator(pathSelector, true);
                        }
                        else
                        {
                            pathSelector.InteractionMode = interactionMode;
                            ViewAppearance.SetRenderIndicator(pathSelector, false);
                        }
                        break;

                    case "BrowseOption":
                        pathSelector.BrowseOption = (BrowseOption)value;
                        break;

                    case "BrowseDialogTitle":
                        pathSelector.Prompt = (string)value;
                        break;

                    case "TextAlignment":
                        // The source-model alignment is converted to the visual's TextAlignment
                        // type.
                        pathSelector.TextAlignment = SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value);
                        break;

                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }
            finally
            {
                _inSetProperty = false;
            }
        }

        /// <summary>
        /// Filter and FilterLabel both edit the user filter at index 0, ahead of the catch-all
        /// filter added in CreateView.
        /// </summary>
        private static FileDialogFilter GetOrCreateFilter(PathSelector pathSelector)
        {
            // Worked example: right after CreateView, Count is 1 (only the catch-all filter), so a
            // new filter is inserted at 0. Count is then 2, and later calls return that same
            // entry.
            if (pathSelector.Filters.Count > 1)
            {
                return pathSelector.Filters[0];
            }

            FileDialogFilter filter = new FileDialogFilter();
            pathSelector.Filters.Insert(0, filter);
            return filter;
        }

        private void OnPathChanged(object sender, EventArgs e)
        {
            // Skips changes caused by SetProperty, which would otherwise open a transaction while
            // the model is pushing its own value.
            if (_inSetProperty)
            {
                return;
            }

            var model = Model as PathSelectorModel;
            var pathSelector = sender as PathSelector;

            // Without a path selector model or a transaction manager, the edit is not recorded in
            // the model.
            if (model != null && pathSelector != null && model.TransactionManager != null)
            {
                // An unchanged path opens no transaction.
                if (pathSelector.Path != model.Path)
                {
                    using (var txn = model.TransactionManager.BeginTransaction("Update CurrentPath", TransactionPurpose.Data))
                    {
                        model.Path = pathSelector.Path;
                        // Without Commit, disposing the transaction leaves the model change
                        // uncommitted.
                        txn.Commit();
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // The factory receives _pathParser, which is the Linux parser only if CreateView
                // switched it.
                context.Add(
                    StringCommands.BindDefaultPathCommand,
                    new PathSelectorFactory
                    {
                        PathParser = _pathParser
                    });

                context.Add(StringCommands.PathFilterLabelCommand);
                context.Add(StringCommands.PathFilterExtensionCommand);

                // The three dialog types are grouped into one combo box on the configuration pane.
                using (context.AddGroup(
                    StringCommands.PathSelectorSetDialogTypeCommand,
                    ComboBoxLayoutFactory.ForConfigurationPane))
                {
                    context.Add(StringCommands.SetDialogTypeOpenFileCommand);
                    context.Add(StringCommands.SetDialogTypeSelectFolderCommand);
                    context.Add(StringCommands.SetDialogTypeSaveAsCommand);
                }

                context.Add(CommandHelpers.SeparatorItem);
            }
        }

        /// <summary>
        /// Gets an image of the current path to be used as the content placeholder.
        /// </summary>
        /// <returns>The placeholder image</returns>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder always renders the path in Windows form, whatever the display
            // formatter.
            return ControlEditInitializeHelpers.CreateImageFromContent(
                Model,
                bounds,
                ((PathSelectorModel)Model).Path.ToWindowsPath(),
                Model.Font,
                new SMSolidColorBrush(Model.Foreground));
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            var pathSelector = (PathSelector)(FrameworkElement)runtimeVisual;
            var pathSelectorModel = (PathSelectorModel)Model;

            // Browse option, dialog title and initial directory are copied from the runtime visual
            // back to the model after a run. The path itself is not copied.
            pathSelectorModel.BrowseOptions = pathSelector.BrowseOption;
            // The helper chooses between the visual's prompt and the model's existing title for
            // the value to keep.
            pathSelectorModel.BrowseDialogTitle = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(runtimeVisual, (UIModel)Model, PathSelectorModel.BrowseDialogTitleSymbol, pathSelector.Prompt, pathSelectorModel.BrowseDialogTitle) as string;
            pathSelectorModel.InitialDirectory = pathSelector.InitialDirectory;
        }
    }
}
