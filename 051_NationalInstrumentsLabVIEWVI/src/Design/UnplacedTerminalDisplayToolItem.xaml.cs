using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.Design
{
	/// <summary>
	/// UI for a <see cref="DataItem"/> not currently placed on a block diagram, displayed by TerminalDisplayTool.
	/// </summary>
	public partial class UnplacedTerminalDisplayToolItem : UserControl
	{
		/// <summary>
		/// Never assigned here, so TerminalPanel always looks up the active designer again.
		/// </summary>
		private TerminalDisplayTool _terminalPanel;
		/// <summary>
		/// Set only once a parent UnplacedElementDrawer is found, so a Loaded raised before the
		/// item is inside a drawer can still retry later.
		/// </summary>
		private bool _loaded = false;

		/// <summary>
		/// Creates a new instance of the UnplacedTerminalDisplayToolItem class.
		/// </summary>
		public UnplacedTerminalDisplayToolItem()
		{
			InitializeComponent();
            // The handler goes on the inner button, not on the whole control, so only presses on
            // the button start a drag.
            _button.MouseLeftButtonDown += HandleMouseLeftButtonDown;
			this.Loaded += HandleLoaded;
		}

		private void HandleLoaded(object sender, RoutedEventArgs e)
		{
			if (!_loaded)
			{
				// Text visibility follows the drawer's PinState through the converter; with no
				// drawer the binding is never made.
				var drawer = UIHelpers.GetParentOfType<UnplacedElementDrawer>(this);
				if (drawer != null)
				{
					var binding = new Binding("PinState");
					binding.Source = drawer;
					binding.Converter = new PinStateToVisibilityConverter();
					_text.SetBinding(TextBlock.VisibilityProperty, binding);
					_loaded = true;
				}
			}
		}

        private DataItem DataItem
        {
            get
            {
                // Null when the DataContext is not a DataItem.
                return DataContext as DataItem;
            }
        }

		private TerminalDisplayTool TerminalPanel
		{
			get
			{
				if (_terminalPanel != null)
				{
					return _terminalPanel;
				}
				// Dereferences DataItem, so this throws when the DataContext is not a DataItem.
				var designer = DesignerEditControl.GetActiveDesigner(DataItem.VirtualInstrument.Host);
				if (designer != null)
				{
					// Null when the active designer's edit panel is not a TerminalDisplayTool.
					return designer.EditPanel as TerminalDisplayTool;
				}
				return null;
			}
		}

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			// The button stays selected until TerminalPlaced clears it.
			_button.IsSelected = true;
			var tool = TerminalPanel;
            if (tool != null)
            {
                // Subscribes for each drag, first dropping any subscription left by a drag that
                // ended without a placement; TerminalPlaced unsubscribes, so the handler runs once
                // for each drag that finishes with a placement.
                tool.TerminalPlaced -= TerminalPlaced;
                tool.TerminalPlaced += TerminalPlaced;
				// The start position is taken relative to the tool, so the drag is placed in the
				// tool's coordinates.
				tool.StartDrag(DataItem, e.GetPosition(tool));
            }
        }

		private void TerminalPlaced(object sender, System.EventArgs e)
		{
			_button.IsSelected = false;
			var tool = TerminalPanel;
			if (tool != null)
			{
				// Unsubscribing here stops later placements from other items from calling this
				// item, as long as TerminalPanel returns the same tool it returned when the drag
				// started.
				tool.TerminalPlaced -= TerminalPlaced;
			}
		}
	}
}
