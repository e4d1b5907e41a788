/*
 * Edits a Thickness through a ribbon text box that is bound two-way to a string DataModel. Each
 * text change raises PropertyChanged, and the handler parses the text with a converter created by
 * the first model's host, then passes the result to the owner. If parsing fails, the text reverts
 * to the last string that was set through Value. Programmatic writes to the model detach the
 * handler first, so they are not sent back to the owner. Initialize must run before Value is set
 * or the text changes, because it supplies the text box and the converter.
 */
using System;
using System.Windows;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters;
using NationalInstruments.PropertyEditing.Design;
using System.ComponentModel;
using System.Windows.Data;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// Value editor for Thickness values.
	/// </summary>
	public class ThicknessRibbonStyleValueEditor : IRibbonStyleValueEditor
	{
		private StyleRibbonGroup _owner;
		private RibbonTextBox _valueTextBox;
		private NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters.ThicknessConverter _converter;
		private DataModel<string> _thicknessModel = new DataModel<string>();
		string _lastStringValue = string.Empty;
		/// <summary>
		/// Starts as a default Thickness, and null stands for no value. SetMixed leaves this field
		/// unchanged.
		/// </summary>
		Thickness? _lastThickness = new Thickness();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner"></param>
		public ThicknessRibbonStyleValueEditor(StyleRibbonGroup owner)
		{
			_thicknessModel.PropertyChanged += OnThicknessDataModelChanged;
			_owner = owner;
		}

		private void OnThicknessDataModelChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				_lastThickness = (Thickness)_converter.ConvertFromString(_valueTextBox.Text);
				_owner.SetValue(this, _lastThickness.Value);
			}
			catch (Exception ex)
			{
				// The handler is detached while reverting, so restoring the old text does not
				// re-enter it, and _lastThickness keeps its previous value.
				_thicknessModel.PropertyChanged -= OnThicknessDataModelChanged;
				_thicknessModel.Value = _lastStringValue;
				_thicknessModel.PropertyChanged += OnThicknessDataModelChanged;
			}
		}

		/// <summary>
		/// Name of the data template.
     /// </summary>
     public string DataTemplateName
     {
         get { return "ThicknessValueTemplate"; }
     }

     /// <summary>
		/// Initializes the ValueEditor.
		/// </summary>
		/// <param name="f"></param>
		public void Initialize(FrameworkElement f)
		{
			_valueTextBox = (RibbonTextBox)f.FindName("_valueTextBox");
			// The owner must hold at least one model, and the first one must be a XamlElement, or
			// the cast throws.
			NationalInstruments.SourceModel.Modeling.Proxy.XamlElement element = (NationalInstruments.SourceModel.Modeling.Proxy.XamlElement)_owner.Models[0];
			_converter = element.Host.CreateInstance<NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters.ThicknessConverter>();
			Binding textBinding = new Binding("Value");
			textBinding.Source = _thicknessModel;
			textBinding.Mode = BindingMode.TwoWay;
			_valueTextBox.SetBinding(RibbonTextBox.TextProperty, textBinding);
		}

		/// <summary>
		/// Cleans up the ValueEditor.
		/// </summary>
		public void Cleanup()
		{
		}

		/// <summary>
		/// The Value.
		/// </summary>
		public object Value
		{
			get
			{
				return _lastThickness;
			}
			set
			{
				// A null value only clears the cached fields; the model, and so the text box,
				// keeps its current text.
				if (value != null)
				{
					_lastThickness = (Thickness)value;
					_lastStringValue = _converter.ConvertToString(value);
					_thicknessModel.PropertyChanged -= OnThicknessDataModelChanged;
					_thicknessModel.Value = _lastStringValue;
					_thicknessModel.PropertyChanged += OnThicknessDataModelChanged;
				}
				else
				{
					_lastStringValue = string.Empty;
					_lastThickness = null;
				}
			}
		}

		/// <summary>
		/// Sets the value to mixed
		/// </summary>
		public void SetMixed()
		{
			_thicknessModel.PropertyChanged -= OnThicknessDataModelChanged;
			_lastStringValue = string.Empty;
			_thicknessModel.Value = _lastStringValue;
			_thicknessModel.PropertyChanged += OnThicknessDataModelChanged;
		}
	}
}
