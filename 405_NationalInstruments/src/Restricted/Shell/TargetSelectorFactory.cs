using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// A visual factory class to create the target selector combo box that may appear in a tool bar.
    /// Created combo boxes are bound to a <see cref="TargetSelectorViewModel"/>.
    /// </summary>
    public class TargetSelectorFactory : VisualFactory
    {
        /// <summary>
        /// Lazy creates the toolbar instance on first use only, and it is shared by every toolbar
        /// that asks for it.
        /// </summary>
        private static readonly Lazy<TargetSelectorFactory> _forToolBarInstance = new Lazy<TargetSelectorFactory>(
                () => new TargetSelectorFactory
                {
                    ColorTable = ControlDesignConstants.DefaultRightRailColorTable,
                    ControlDesign = ControlDesignConstants.ShellTransparentComboBoxControlDesign,
                    CreateLabel = false,
                    Margin = new Thickness(0d, 2, 0, 1)
                    });

        /// <summary>
        /// Gets a singleton instance that can be used to create the target selector in a tool bar.
        /// </summary>
        public static ICommandVisualFactory ForToolBar
        {
            get { return _forToolBarInstance.Value; }
        }

        /// <summary>
        /// Gets or sets the targets the selectors made by this factory list (null: the targets of the attached document).
        /// </summary>
        public SelectableTargetSource SelectableTargetSource { get; set; }

        /// <summary>
        /// Creates a factory of the target selector in a configuration pane, with its label; the caller may give it the
        /// targets to list (<see cref="SelectableTargetSource"/>, 259's distribution document gives its build targets).
        /// </summary>
        /// <returns>The factory.</returns>
        public static TargetSelectorFactory CreateForConfigurationPane()
        {
            return new TargetSelectorFactory { CreateLabel = true };
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            // A selector lists its factory's targets: one of another factory's targets isn't reused.
            return base.CanReuse(other) && ((TargetSelectorFactory)other).SelectableTargetSource == SelectableTargetSource;
        }

        protected override PlatformVisual CreateVisual()
        {
            var control = new ShellComboBox();
            control.Width = 125;
            // Binds relative to the DataContext set below, so visibility follows the view model's
            // ShowTargetSelector.
            control.SetBinding(UIElement.VisibilityProperty, new Binding
                {
                    Path = new PropertyPath("ShowTargetSelector"),
                    Converter = new BooleanToVisibilityConverter()
                });
            var viewModel = SelectableTargetSource == null ? new TargetSelectorViewModel() : new TargetSelectorViewModel(null, SelectableTargetSource);
            control.DataContext = viewModel;
            // Registered both here and in Attach so the command parameter carries the view model
            // before and after the visual is attached.
            control.CommandParameter.SetService<TargetSelectorViewModel>(viewModel);
            viewModel.BindToView(control);
            return control;
        }

        /// <summary>
        /// Exposes an opportunity to bind the command parameter to the command source.
        /// </summary>
        /// <param name="command">Command being executed.</param>
        /// <param name="visual">PlatformVisual that executes the command.</param>
        /// <param name="context">Parameter for executing the command.</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);
            var viewModel = GetPrimaryVisual(visual).DataContext as TargetSelectorViewModel;
            // With no DocumentEditSite in the context the editor is null and the target list is
            // refreshed without an editor.
            var site = context.QueryService<DocumentEditSite>().FirstOrDefault();
            viewModel.DocumentEditor = site?.DocumentEditor as NationalInstruments.Shell.DocumentEditor;

            // Refreshed after the editor is assigned so the targets match the attached document.
            viewModel.UpdateTargets();

            ((IServiceAggregator)GetPrimaryVisual(visual).AsType<ICommandSourceEx>().CommandParameter).SetService<TargetSelectorViewModel>(viewModel);
        }

        /// <summary>
        /// Exposes an opportunity to unbind the command parameter from the command source
        /// </summary>
        /// <param name="visual">PlatformVisual that executes the command.</param>
        public override void Detach(PlatformVisual visual)
        {
            base.Detach(visual);
            var viewModel = GetPrimaryVisual(visual).DataContext as TargetSelectorViewModel;
            // Clearing the editor and refreshing keeps the detached selector from showing the
            // previous document's targets.
            viewModel.DocumentEditor = null;
            viewModel.UpdateTargets();
        }
    }
}
