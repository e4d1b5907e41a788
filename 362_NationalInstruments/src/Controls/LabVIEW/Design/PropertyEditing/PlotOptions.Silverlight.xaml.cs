/*
 * Declares a field for each named control in the plot options layout. InitializeComponent loads
 * that layout once, guarded by _contentLoaded, and fills each field by looking up its name. The
 * shared code's constructor calls it before wiring the brush containers to these controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Booleans;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
	/// <summary>
	/// Silverlight code behind for the various plot options.  This allows editing of plot renderers appearence.
	/// </summary>
	public partial class PlotOptions
	{
		/// <summary>
		/// Each field stays null until InitializeComponent runs. A name not found in the layout
		/// also leaves its field null.
		/// </summary>
		internal System.Windows.Controls.TabItem Line_Options;
		internal System.Windows.Controls.ComboBox _LineStyleSelector;
		internal DoubleNumericTextBox _LineWidth;
		internal System.Windows.Controls.Expander _lineStroke;
		internal System.Windows.Controls.TabItem Point_Options;
		internal System.Windows.Controls.ComboBox _PointShapeSelector;
		internal NationalInstruments.PropertyEditing.Design.SizeEditor _PointSize;
		internal System.Windows.Controls.Expander _pointFill;
		internal System.Windows.Controls.Expander _pointOutline;
		internal System.Windows.Controls.TabItem Fill_Options;
		internal System.Windows.Controls.Expander _areaFill;
		internal System.Windows.Controls.ComboBox _AreaFillTypeSelector;
		internal Int32NumericTextBox _AreaPlotIndex;
		internal System.Windows.Controls.TabItem Bar_Options;
		internal DoubleSlider _BarWidth;
		internal DoubleNumericTextBox _BarStrokeWidth;
		internal System.Windows.Controls.ComboBox _BarFillTypeSelector;
		internal Int32NumericTextBox _BarPlotIndex;
		internal System.Windows.Controls.Expander _barStroke;
		internal System.Windows.Controls.Expander _barFill;
		internal System.Windows.Controls.TabItem Misc_Options;
		internal System.Windows.Controls.ComboBox _XAxisSelector;
		internal System.Windows.Controls.ComboBox _YAxisSelector;

		/// <summary>
		/// Once set, later calls to InitializeComponent return at once, so the layout is loaded and
		/// the fields are looked up only once.
		/// </summary>
		private bool _contentLoaded;

		/// <summary>
		/// Loads the XAML layout and looks up the named controls.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;

			// Load the XAML file
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/PropertyEditing/PlotOptions.Silverlight.xaml", System.UriKind.Relative));
			this.Line_Options = (System.Windows.Controls.TabItem)base.FindName("Line_Options");
			this._LineStyleSelector = (System.Windows.Controls.ComboBox)base.FindName("_LineStyleSelector");
			this._LineWidth = (DoubleNumericTextBox)base.FindName("_LineWidth");
			this._lineStroke = (System.Windows.Controls.Expander)base.FindName("_lineStroke");
			this.Point_Options = (System.Windows.Controls.TabItem)base.FindName("Point_Options");
			this._PointShapeSelector = (System.Windows.Controls.ComboBox)base.FindName("_PointShapeSelector");
			this._PointSize = (NationalInstruments.PropertyEditing.Design.SizeEditor)base.FindName("_PointSize");
			this._pointFill = (System.Windows.Controls.Expander)base.FindName("_pointFill");
			this._pointOutline = (System.Windows.Controls.Expander)base.FindName("_pointOutline");
			this.Fill_Options = (System.Windows.Controls.TabItem)base.FindName("Fill_Options");
			this._areaFill = (System.Windows.Controls.Expander)base.FindName("_areaFill");
			this._AreaFillTypeSelector = (System.Windows.Controls.ComboBox)base.FindName("_AreaFillTypeSelector");
			this._AreaPlotIndex = (Int32NumericTextBox)base.FindName("_AreaPlotIndex");
			this.Bar_Options = (System.Windows.Controls.TabItem)base.FindName("Bar_Options");
			this._BarWidth = (DoubleSlider)base.FindName("_BarWidth");
			this._BarStrokeWidth = (DoubleNumericTextBox)base.FindName("_BarStrokeWidth");
			this._BarFillTypeSelector = (System.Windows.Controls.ComboBox)base.FindName("_BarFillTypeSelector");
			this._BarPlotIndex = (Int32NumericTextBox)base.FindName("_BarPlotIndex");
			this._barStroke = (System.Windows.Controls.Expander)base.FindName("_barStroke");
			this._barFill = (System.Windows.Controls.Expander)base.FindName("_barFill");
			this.Misc_Options = (System.Windows.Controls.TabItem)base.FindName("Misc_Options");
			this._XAxisSelector = (System.Windows.Controls.ComboBox)base.FindName("_XAxisSelector");
			this._YAxisSelector = (System.Windows.Controls.ComboBox)base.FindName("_YAxisSelector");
		}
	}
}
