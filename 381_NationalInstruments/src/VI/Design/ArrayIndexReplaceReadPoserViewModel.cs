using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.Core.Internal;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for Array Index and Replace Read poser
    /// </summary>
    public class ArrayIndexReplaceReadPoserViewModel : BorderNodeViewModel
    {
        /// <summary>
        /// Constructor for <see cref="ArrayIndexReplaceReadPoserViewModel"/>
        /// </summary>
        /// <param name="element">The model element for the view model.</param>
        public ArrayIndexReplaceReadPoserViewModel(ArrayIndexReplaceReadPoser element)
            : base(element)
        {
            // Observe each primary inner terminal and the outer terminal so changes on them reach
            // ModelPropertyChanged on this view model.
            foreach (BorderNodeTerminal item in Tunnel.PrimaryInnerTerminals)
            {
                NotificationManager.AddObserver(item, this);
            }
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
        }

        /// <summary>
        /// Returns the model element for the view model.
        /// </summary>
        public ArrayIndexReplaceReadPoser Model
        {
            get { return (ArrayIndexReplaceReadPoser)Element; }
        }

        /// <summary>
        /// Gets the number of chunks this poser has.
        /// </summary>
        public int VerticalChunkCount
        {
            get { return Model.VerticalChunkCount; }
        }

        /// <summary>
        /// Determines if we're displaying the icon
        /// </summary>
        public bool IsIconView
        {
            get { return Model.Template == ViewElementTemplate.Icon; }
        }

        /// <summary>
        /// Returns the height of the header
        /// </summary>
        public double HeaderHeight
        {
            // Header spans the rows up to the minimum chunk count; it moves when Rank changes, so
            // ModelPropertyChanged raises HeaderHeight on Rank.
            get { return Model.OffsetForVerticalChunk(Model.MinimumVerticalChunkCount); }
        }

        /// <summary>
        /// Override for the Foreground Uri
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/Nodes/IndexArray"); }
        }

        /// <summary>
        /// Returns the data for the foreground image
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                return new ViewModelImageData(this)
                {
                    ImageUri = ForegroundUri
                };
            }
        }

        /// <summary>
        /// Paints the node
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                if (IsIconView)
                {
                    // The 0.1 margin keeps rounding noise from counting as growth; the stretched
                    // background only appears once the node is taller than its minimum.
                    if (Bounds.Height > MinimumSize.Height + 0.1)
                    {
                        yield return new ViewModelImageData(this)
                        {
                            ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode_Background"),
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            Stretch = System.Windows.Media.Stretch.Fill,
                            Margin = new Thickness(0, 10, 0, 0),
                            Slicing = new Thickness(5)
                        };
                    }
                }
                // Header image is always drawn, sized to the full width and the header height,
                // before the foreground so the glyph paints on top.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_GrowNode"),
                    Slicing = new Thickness(5),
                    Width = Bounds.Width,
                    Height = (float)HeaderHeight,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                };
                if (ForegroundImageData != null)
                {
                    yield return ForegroundImageData;
                }
                // Starts at 2, so separators are drawn only between chunks past the first two;
                // with VerticalChunkCount of 4, separators sit at the offsets of chunks 2 and 3.
                for (int i = 2; i < Model.VerticalChunkCount; i++)
                {
                    var viewModelImageData = new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/GrowNode_Separators")
                    };
                    var padding = Model.OffsetForVerticalChunk(i);
                    viewModelImageData.Margin = new SMThickness(0, padding, 0, 0);
                    viewModelImageData.VerticalAlignment = VerticalAlignment.Top;
                    yield return viewModelImageData;
                }
            }
        }

        /// <summary>
        /// Resizable
        /// </summary>
        public override bool Resizable
        {
            get { return true; }
        }

        /// <summary>
        /// Resize Directions
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get { return ResizeDirections.Height; }
        }

        /// <summary>
        /// Get the icon data for the control
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // If the view is LabVIEW icon and more area is available for the icon, include the Foreground data.
                int iconCount = (IsIconView && Bounds.Height > MinimumSize.Height + 0.1) ? 3 : 2;
                return base.IconData.Take(iconCount);
            }
        }

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // VerticalChunkCount is re-raised under the same name because this view model exposes
            // a pass-through property with that name.
            if (propertyName == "VerticalChunkCount")
            {
                NotifyPropertyChanged(propertyName);
            }
            if (propertyName == "Rank")
            {
                NotifyPropertyChanged("HeaderHeight");
            }
        }

        #region Visual Construction

        /// <summary>
        /// Create and return our terminal wiring adorners
        /// </summary>
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Create and return our wiring visuals
        /// </summary>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }
        #endregion

        /// <summary>
        /// Utilized for including help on the graph
        /// </summary>
        public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
        {
            base.CreateContextHelpServicesForTerminal(terminal);

            // Override Help
            terminal.SetService((IContextHelpInfoService)new TerminalContextHelpInfoService(terminal, true));
        }
    }
}
