/*
 * Defines three design-time pieces of the system diagram. The first is an abstract control whose
 * EditableTextBlock supports in-place text editing. The second is the root canvas with its grid
 * and snapping defaults, and the third is an exported provider that loads that canvas's XAML
 * resources. The text editing members route every edit through EditableTextBlock: CanEditText
 * gates on rename permission, EditText hands back the block, GetText and SetText read and write
 * its Text, and FinishEdit accepts anything but a cancel. ApplyTemplateFinished is a one-shot
 * callback, consumed by the first template application after it is set.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// A system diagram control whose text block can be edited in place.
    /// </summary>
    public abstract class TextEditableSystemDiagramControl : SystemDiagramControl, ITextEditable
    {
        /// <summary>
        /// Gets the text block to edit.
        /// </summary>
        public abstract global::System.Windows.Controls.TextBlock EditableTextBlock { get; }

        /// <summary>
        /// Gets or sets an action that is invoked once when the template is applied.
        /// </summary>
        public Action ApplyTemplateFinished { get; set; }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // Runs the pending callback and then clears it, so a later template re-application
            // does not invoke it again; assigning a new action arms it once more.
            if (ApplyTemplateFinished != null)
            {
                ApplyTemplateFinished();
                ApplyTemplateFinished = null;
            }
        }

        /// <inheritdoc/>
        public double GetWeight<T>()
        {
            // Fixed weight, the same for every type argument.
            return 0.5;
        }

        /// <inheritdoc/>
        public bool GetHandled<T>()
        {
            // Reports not handled for every type argument.
            return false;
        }

        /// <inheritdoc/>
        public virtual bool CanEditText(PlatformVisual source)
        {
            var viewModel = ViewModel as ISystemDocumentContentViewModel;
            // Rename permission is checked only when a view model is attached; with no view model
            // the decision falls to the source test below.
            if (ViewModel != null && !SystemDocumentViewModelUtilities.CanRename(viewModel))
            {
                return false;
            }

            // Editing may start from the text block itself or from the control as a whole; any
            // other source is refused.
            return source == EditableTextBlock || source == this;
        }

        /// <inheritdoc/>
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            // Only the text block is returned as an edit target; a request whose source is the
            // control itself gets null here.
            if (source != EditableTextBlock)
            {
                return null;
            }

            return EditableTextBlock;
        }

        /// <inheritdoc/>
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
        }

        /// <inheritdoc/>
        public virtual string GetText(PlatformVisual source)
        {
            // The source argument is ignored; the text always comes from EditableTextBlock, and a
            // null block throws here.
            return EditableTextBlock.Text;
        }

        /// <inheritdoc/>
        public virtual void SetText(PlatformVisual source, string value)
        {
            // Writes straight into the block, again ignoring source.
            EditableTextBlock.Text = value;
        }

        /// <inheritdoc/>
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            // For SelectNext no further editable is offered; every other navigation keeps editing
            // the same block.
            if (navigate == TextEditorNavigation.SelectNext)
            {
                return PlatformVisual.NullVisual;
            }

            return EditableTextBlock;
        }

        /// <inheritdoc/>
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            // Any result other than Cancel is accepted as a committed edit.
            return result != TextEntryEditResult.Cancel;
        }

        /// <inheritdoc/>
        public virtual TextEntryStartPosition HighlightStartPosition
        {
            get { return TextEntryStartPosition.Original; }
        }
    }

    /// <summary>
    /// The root diagram canvas for system diagrams.
    /// </summary>
    public class SystemDiagramCanvas : RootDiagramCanvas
    {
        /// <summary>
        /// The name of the canvas type.
        /// </summary>
        public const string TypeName = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramCanvas";

        /// <summary>
        /// Constructor for SystemDiagramCanvas.
        /// </summary>
        public SystemDiagramCanvas()
        {
            // The capability flags for gridlines, grid snapping and object snapping are all
            // enabled, but the active defaults differ: grid snapping on, object snapping off and
            // gridlines hidden.
            DesignerSurfaceProperties.SetCanShowGridlines(this, true);
            DesignerSurfaceProperties.SetCanSnapToGrid(this, true);
            DesignerSurfaceProperties.SetCanSnapToObjects(this, true);
            DesignerSurfaceProperties.SetSnapToGrid(this, true);
            DesignerSurfaceProperties.SetSnapToObjects(this, false);
            DesignerSurfaceProperties.SetShowGridlines(this, false);
            // All six snapline directions, plus arrangement lines, are shown.
            DesignerSurfaceProperties.SetShowLeftSnaplines(this, true);
            DesignerSurfaceProperties.SetShowRightSnaplines(this, true);
            DesignerSurfaceProperties.SetShowTopSnaplines(this, true);
            DesignerSurfaceProperties.SetShowBottomSnaplines(this, true);
            DesignerSurfaceProperties.SetShowVerticalCenterSnaplines(this, true);
            DesignerSurfaceProperties.SetShowHorizontalCenterSnaplines(this, true);
            DesignerSurfaceProperties.SetShowArrangementLines(this, true);
            // The snap increment is 5x5 while gridlines are spaced 20x20, so four snap steps fit
            // between adjacent gridlines in each direction.
            DesignerSurfaceProperties.SetSnapToGridSize(this, new Size(5, 5));
            DesignerSurfaceProperties.SetGridlineSpacing(this, new Size(20, 20));
        }
    }

    /// <summary>
    /// Provides the presentation resources for the system diagram canvas.
    /// </summary>
    [Export(typeof(IProvidePresentationResources))]
    [ExportMetadata("RootDiagramType", SystemDiagramCanvas.TypeName)]
    [ExportProvidePresentationResources("NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl")]
    public sealed class SystemDiagramCanvasPresentationProvider : PresentationResourceProvider
    {
        /// <summary>
        /// Fixed identifier handed to the base constructor together with the two XAML resource
        /// paths.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{A9F463C3-4089-4808-B909-3AC210805D80}");

        /// <summary>
        /// Constructor for SystemDiagramCanvasPresentationProvider.
        /// </summary>
        public SystemDiagramCanvasPresentationProvider()
            : base("SystemDiagram/Design/SystemHardwareResources.xaml", _resourceId, "SystemDiagram/Design/SystemDiagramApplicationResourceDictionary.xaml")
        {
        }

        /// <inheritdoc/>
        protected override void OnResourcesLoaded(ResourceDictionary dictionary)
        {
            // Base loading runs first; then the cable wire type key is mapped to the cable asset
            // provider and the MoC identifier key to an empty string.
            base.OnResourcesLoaded(dictionary);
            dictionary.Add(CableWire.CableType, SystemDiagramTypeServiceProvider.CableTypeAssetProvider);
            dictionary.Add(MocResourceNames.MocIdentifier, String.Empty);
        }
    }
}
