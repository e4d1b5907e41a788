using System.Windows.Controls;
using NationalInstruments.PropertyEditing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
	#region QuarterGaugePropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int16QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("Int16QuarterGauge", PresentationNamespace.XamlUri)]
	public class Int16QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int16QuarterGauge";}}
	}
	
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int8QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("Int8QuarterGauge", PresentationNamespace.XamlUri)]
	public class Int8QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int8QuarterGauge";}}
	}
	
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt64QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("UInt64QuarterGauge", PresentationNamespace.XamlUri)]
	public class UInt64QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt64QuarterGauge";}}
	}
	
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt32QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("UInt32QuarterGauge", PresentationNamespace.XamlUri)]
	public class UInt32QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt32QuarterGauge";}}
	}
	
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt16QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("UInt16QuarterGauge", PresentationNamespace.XamlUri)]
	public class UInt16QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt16QuarterGauge";}}
	}
	
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt8QuarterGauge.
	/// </summary>
	[ExportPropertyValidator("UInt8QuarterGauge", PresentationNamespace.XamlUri)]
	public class UInt8QuarterGaugePropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt8QuarterGauge";}}
	}
	#endregion
	
	#region DoubleSliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of DoubleSlider.
	/// </summary>
	[ExportPropertyValidator("DoubleSlider", PresentationNamespace.XamlUri)]
	public class DoubleSliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "DoubleSlider";}}
	}
	#endregion
	
	#region SingleSliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of SingleSlider.
	/// </summary>
	[ExportPropertyValidator("SingleSlider", PresentationNamespace.XamlUri)]
	public class SingleSliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "SingleSlider";}}
	}
	#endregion
	
	#region Int64SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int64Slider.
	/// </summary>
	[ExportPropertyValidator("Int64Slider", PresentationNamespace.XamlUri)]
	public class Int64SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int64Slider";}}
	}
	#endregion

	#region Int32SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int32Slider.
	/// </summary>
	[ExportPropertyValidator("Int32Slider", PresentationNamespace.XamlUri)]
	public class Int32SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int32Slider";}}
	}
	#endregion
	
	#region Int16SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int16Slider.
	/// </summary>
	[ExportPropertyValidator("Int16Slider", PresentationNamespace.XamlUri)]
	public class Int16SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int16Slider";}}
	}
	#endregion
	
	#region Int8SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Int8Slider.
	/// </summary>
	[ExportPropertyValidator("Int8Slider", PresentationNamespace.XamlUri)]
	public class Int8SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Int8Slider";}}
	}
	#endregion
	
	#region UInt64SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt64Slider.
	/// </summary>
	[ExportPropertyValidator("UInt64Slider", PresentationNamespace.XamlUri)]
	public class UInt64SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt64Slider";}}
	}
	#endregion
	
	#region UInt32SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt32Slider.
	/// </summary>
	[ExportPropertyValidator("UInt32Slider", PresentationNamespace.XamlUri)]
	public class UInt32SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt32Slider";}}
	}
	#endregion
	
	#region UInt16SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt16Slider.
	/// </summary>
	[ExportPropertyValidator("UInt16Slider", PresentationNamespace.XamlUri)]
	public class UInt16SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt16Slider";}}
	}
	#endregion
	
	#region UInt8SliderPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of UInt8Slider.
	/// </summary>
	[ExportPropertyValidator("UInt8Slider", PresentationNamespace.XamlUri)]
	public class UInt8SliderPropertyValidator : NumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "UInt8Slider";}}
	}
	#endregion

	#region NumericTextBoxPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of NumericTextBox.
	/// </summary>
	[ExportPropertyValidator("NumericTextBox", PresentationNamespace.XamlUri)]
	public class NumericTextBoxPropertyValidator : IPropertyValidator
	{
		/// <summary>Validates the properties specified in the control's design-time encoding.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <remarks>Since design-time encodings are not immutable, this encoding may change if any source model element was invalid.</remarks>
		public void ValidateProperties(TypelessXamlElement elementToValidate)
		{
			// Only this one attribute changes. NumericTextBox does not take part in the pointer
			// scale conversion.
			elementToValidate.RenameAttribute("RangeAllowsUndefinedValues", "AllowUndefinedValues");
		}
	}
	#endregion
}
