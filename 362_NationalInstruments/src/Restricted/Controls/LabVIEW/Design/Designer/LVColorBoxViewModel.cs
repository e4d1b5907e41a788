using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Defines a class that provides the behaviors for the <see cref="LVColorBoxModel"/> model.
    /// </summary>
    [VisualModelViewModelPairingAttribute(typeof(LVColorBoxModel), typeof(LVColorBoxViewModel))]
    [ExportControlViewModelFactory(Category = CategoryNames.Legacy, HelpReference = "LVColorBox.htm", JumpToBlockDiagram = false,
        RunTimeSupport = AssemblyRestrictions.LabVIEW | AssemblyRestrictions.VIEditor, SuppressInRibbon = false)]
    public class LVColorBoxViewModel : PanelControlViewModel, IControlEditInitialize
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LVColorBoxViewModel"/> class.
        /// </summary>
        /// <param name="model">The model  associated with this view model.</param>
        public LVColorBoxViewModel(Element model) 
            : base(model)
        {
        }

        /// <summary>
        /// The proxied element is always the LVColorBox returned by CreateView, so the cast holds
        /// once the view exists.
        /// </summary>
        private LVColorBox ColorBox
        {
            get { return (LVColorBox)ProxiedElement; }
        }

        private LVColorBoxModel ColorBoxModel
        {
            get { return (LVColorBoxModel)Model; }
        }

        /// <summary>
        /// Creates the view associated with the model.
        /// </summary>
        /// <returns>A color box that displays the model data.</returns>
        public override object CreateView()
        {
            // Custom colors are hidden in the designer; only the standard and recent palettes are
            // offered.
            var colorBox = new LVColorBox { ShowCustomColors = false };
            colorBox.BrushChanged += OnBrushChanged;
            return colorBox;
        }

        [SuppressMessage("Style", "IDE0060", Justification = "Required method signature for event handler")]
        private void OnBrushChanged(object sender, System.EventArgs e)
        {
            // The model stores the brush as a packed uint, so the view brush is converted before
            // comparing against it.
            var brush = (uint)_converter.Convert(ColorBox.Brush, typeof(uint), null, null);

            // Since the BrushChanged event is fired in response to a rebuild on the ColorBox, only update the model if
            // it's different from the brush on the color box. Otherwise, there will be recursion taking us to here to
            // alternating control edit and inline editing (issuing a new definition each time) until we hit the stack
            // limit.
            var hasValueChanged = !ColorBoxModel.Brush.Equals(brush);
            // Recommit and rollback replay model state onto the view, so writing back here would
            // start a new edit inside the replay.
            var isInReCommitOrRollback = Model.TransactionManager.IsInRecommit || Model.TransactionManager.IsInRollback;
            if (hasValueChanged && !isInReCommitOrRollback)
            {
                // An externally managed entry does not take the model write, but the recent list
                // is still copied below.
                if (!Entry.IsExternallyManaged)
                {
                    using (var transaction = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                    {
                        ColorBoxModel.Brush = brush;
                        transaction.Commit();
                    }
                }

                // Recent brushes are copied only after a real change, so a rebuild alone never
                // rewrites the list.
                var recentBrushes = NationalInstruments.Core.BrushHistoryHelper.GetRecentBrushes(ColorBox);
                if (recentBrushes != null)
                {
                    // Each WPF brush is converted to an SMBrush so the model holds its own brush
                    // type rather than view objects.
                    ColorBoxModel.RecentBrushes = recentBrushes.Select(SMBrush.FromBrush).ToList();
                }
            }
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // Apply the recent brushes that are contained in the run time view
            var recentBrushes = NationalInstruments.Core.BrushHistoryHelper.GetRecentBrushes(runtimeVisual.AsFrameworkElement);
            // An empty runtime list is ignored so that a run with no color picks keeps the
            // design-time history.
            if (recentBrushes != null && recentBrushes.Any())
            {
                NationalInstruments.Core.BrushHistoryHelper.SetRecentBrushes(ColorBox, recentBrushes);
            }
        }

        /// <summary>
        /// Assigns the value to the property. Override this method to gain additional control for setting property values on the proxied element.
        /// </summary>
        /// <param name="identifier">The identifier being changed.</param>
        /// <param name="value">The value being assigned to the identifier.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (identifier.Name == LVColorBoxModel.BrushName)
            {
                // Only a differing brush is pushed to the view, because setting it raises
                // BrushChanged and would loop back into OnBrushChanged.
                var uintConvertedBrush = (uint)_converter.Convert(ColorBox.Brush, typeof(uint), null, null);
                if (uintConvertedBrush != ColorBoxModel.Brush)
                {
                    ColorBox.Brush = (Brush)_converter.ConvertBack(ColorBoxModel.Brush, typeof(Brush), null, null);
                }
            }
            else if (identifier.Name == LVColorBoxModel.IsReadOnlyName)
            {
                ColorBox.IsReadOnly = ColorBoxModel.IsReadOnly;
            }
            else
            {
                base.SetProperty(identifier, value);
            }
        }

        /// <summary>
        /// Gets the render data for the view model (primitives impacting the visual representation).
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var imageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(LVColorBoxViewModel), "Resources/FrontPanel/ColorBoxControl")
                };

                yield return imageData;
            }
        }

        /// <summary>
        /// Creates a placeholder image for the content of the model.
        /// </summary>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder uses the brush currently shown on the color box, so it matches what
            // the user sees.
            return ControlEditInitializeHelpers.CreateImageFromContent(ColorBoxModel, bounds, string.Empty, ColorBoxModel.Font, SMBrush.FromBrush(ColorBox.Brush));
        }

        /// <summary>
        /// The same converter is used in both directions so the uint round trip stays consistent.
        /// </summary>
        private readonly BrushToUInt32Converter _converter = new BrushToUInt32Converter();
    }
}
