using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for VIEditOptionsControl.xaml
    /// </summary>
    public partial class VIEditOptionsControl : UserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public VIEditOptionsControl()
        {
            // The XAML fields behind the properties below are only assigned once this has run.
            InitializeComponent();
        }

        /// <summary>
        /// The button the users click to select the diagram to be active when switching to a new VI
        /// </summary>
		public RadioButton StartOnDiagram
        {
            get
            {
                // Exposes the XAML field so the preferences page can read and write it; this
                // control holds no preference logic of its own.
                return _startOnDiagram;
            }
        }

        /// <summary>
        /// The button the users click to select the panel to be active when switching to a new VI
        /// </summary>
        public RadioButton StartOnPanel
        {
            get
            {
                return _startOnPanel;
            }
        }

        /// <summary>
        /// The button the users click to turn gridlines on and off in the diagram
        /// </summary>
        public CheckBox DiagramShowGridlines
        {
            get
            {
                return _diagramShowGridlines;
            }
        }

        /// <summary>
        /// The button the user clicks to turn snap-to-grid on and off in the panel
        /// </summary>
        public CheckBox PanelSnapToGrid
        {
            get
            {
                // Collapsed in XAML; the preferences page makes it visible.
                return _panelSnapToGrid;
            }
        }

        /// <summary>
        /// The button the user clicks to turn the ruler visibility on and off in the panel
        /// </summary>
        public CheckBox PanelAlwaysShowRulers
        {
            get
            {
                // Collapsed in XAML; made visible only when the user-defined panel layout and size
                // feature toggle is on.
                return _panelAlwaysShowRulers;
            }
        }

        /// <summary>
        /// The button the user clicks to turn gridlines on and off in the panel
        /// </summary>
        public CheckBox PanelAlwaysShowGridlines
        {
            get
            {
                // Collapsed in XAML; the preferences page makes it visible.
                return _panelAlwaysShowGridlines;
            }
        }

        /// <summary>
        /// The button the user clicks to turn smart guides visibility on and off in the panel
        /// </summary>
        public CheckBox PanelSmartGuides
        {
            get
            {
                return _panelSmartGuides;
            }
        }

        /// <summary>
        /// The button the users click to turn the automatic error handling on and off
        /// </summary>
        public CheckBox AutomaticErrorHandling
	    {
            get
            {
                return _automaticErrorHandling;
            }
	    }

        /// <summary>
        /// The panel that contains the automatic error handling checkbox.
        /// </summary>
        public StackPanel AutomaticErrorHandlingPanel
        {
            get
            {
                // The preferences page collapses this panel, so the checkbox inside it is hidden
                // while its value is still committed.
                return _automaticErrorHandlingPanel;
            }
        }

        /// <summary>
        /// Change the space between items in front panel to make sure they can fit in block diagram.
        /// </summary>
        public DialogNumericTextBoxUInt16 HorizontalSpacing
        {
            get
            {
                // Holds a UInt16, so values outside 0 to 65535 cannot be entered.
                return _horizontalSpacing;
            }
        }

        /// <summary>
        /// Change the space between items in front panel to make sure they can fit in block diagram.
        /// </summary>
        public DialogNumericTextBoxUInt16 VerticalSpacing
        {
            get
            {
                return _verticalSpacing;
            }
        }

        /// <summary>
        /// Control how easily smart guides want to align controls together when snapping the sub VI.
        /// </summary>
        public DialogNumericTextBoxUInt16 ThresholdToIgnoreAlignment
        {
            get
            {
                return _thresholdToIgnoreAlignment;
            }
        }

        /// <summary>
        /// Toggle whether sub VI front panel layout should be enabled or disabled
        /// </summary>
        public CheckBox EnableSubVIPanelLayout
        {
            get
            {
                return _enableSubVIPanelLayout;
            }
        }

        /// <summary>
        /// The panel that contains all options for sub VI panel layout.
        /// </summary>
        public StackPanel CreateSubVIOptionsPanel
        {
            get
            {
                // Collapsed in XAML and shown only when Functional code readiness is allowed.
                return _createSubVIOptionsPanel;
            }
        }

        /// <summary>
        /// The horizontal block padding used by block diagram cleanup.
        /// </summary>
        public DialogNumericTextBoxUInt16 BlockPaddingX
        {
            get
            {
                // The four padding boxes are UInt16 entry fields that the page copies to and from
                // the auto-layout view model.
                return _blockPaddingX;
            }
        }

        /// <summary>
        /// The vertical block padding used by block diagram cleanup.
        /// </summary>
        public DialogNumericTextBoxUInt16 BlockPaddingY
        {
            get
            {
                return _blockPaddingY;
            }
        }

        /// <summary>
        /// The horizontal wire padding used by block diagram cleanup.
        /// </summary>
        public DialogNumericTextBoxUInt16 WirePaddingX
        {
            get
            {
                return _wirePaddingX;
            }
        }

        /// <summary>
        /// The vertical wire padding used by block diagram cleanup.
        /// </summary>
        public DialogNumericTextBoxUInt16 WirePaddingY
        {
            get
            {
                return _wirePaddingY;
            }
        }

        /// <summary>
        /// Toggle whether block diagram cleanup fixes controls to the left.
        /// </summary>
        public CheckBox FixControlsToLeft
        {
            get
            {
                return _fixControlsToLeft;
            }
        }

        /// <summary>
        /// Toggle whether block diagram cleanup fixes indicators to the right.
        /// </summary>
        public CheckBox FixIndicatorsToRight
        {
            get
            {
                return _fixIndicatorsToRight;
            }
        }
    }
}
