using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;
using NationalInstruments;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
	#region VehicleNumericPointerPropertyValidator
	/// <summary>Represents a class that is responsible for validating the source model elements of all the concrete Speedometer, Tachometer and FuelGauage proxy classes.</summary>
	public abstract class VehicleNumericPointerPropertyValidator : IPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected abstract string ClassName {get;}

		/// <summary>Gets a value indicating whether the class is the Speedometer control.</summary>
		/// <value><code>true</code> when the class is Speedometer otherwise <code>false</code>.</value>
		protected abstract bool IsSpeedometer {get;}

		/// <summary>Validates the properties specified in the control's design-time encoding.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <remarks>Since design-time encodings are not immutable, this encoding may change if any source model element was invalid.</remarks>
		public void ValidateProperties(TypelessXamlElement elementToValidate)
		{
			// The old-format renames run first so that any Maximum or WarningArc attributes are
			// already in their newer names when ValidatePropertiesCore, which subclasses may
			// override, sees the element.
			OldValidateProperties(elementToValidate);
			ValidatePropertiesCore(elementToValidate);
		}

		private void OldValidateProperties(TypelessXamlElement elementToValidate)
		{
			elementToValidate.RemoveNamedProperty("ReadOnly");
			elementToValidate.RemoveNamedProperty("Minimum");
			// Only the attribute form is renamed here, while Minimum and ReadOnly are dropped
			// outright, so any stored minimum is lost rather than carried over.
			elementToValidate.RenameAttribute("Maximum", "MaximumValue");
			elementToValidate.RenameAttribute("WarningArcMinimumValue", "WarningArcThreshold");
			elementToValidate.RemoveNamedProperty("WarningArcMaximumValue");
		}

		/// <summary>Validates the properties specified in the control's design-time encoding.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <remarks>Since design-time encodings are not immutable, this encoding may change if any source model element was invalid.</remarks>
		public virtual void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
		{
			// This rename also runs on every element reached through the core method directly, so
			// it must be harmless when the attribute is already absent.
			elementToValidate.RenameAttribute("WarningRangePercentage", "WarningArcPercentage");
			TypelessXamlElement genericPointerScale;
			string visibilityAttributeValue = null;
			string scaleVisibilityAttributeValue = null;
			string mapAttributeValue = null;
			// These start as empty elements so the Speedometer branch can set a type and
			// attributes on them even when no old dependent scale existed. A successful lookup
			// replaces them, and a failed lookup leaves a fresh empty element in their place.
			TypelessXamlElement xamlMajorDivisions = new TypelessXamlElement();
			TypelessXamlElement xamlMinorDivisions = new TypelessXamlElement();

			// The old dependent scale is read before it is removed, because its divisions are
			// reused below as the major and minor divisions of the rebuilt dependent scale.
			bool hasDependentScale = TryGetNamedElementValue(elementToValidate, ClassName + ".DependentScaleDefinition", out genericPointerScale);
			if (hasDependentScale)
			{
				// The ScaleVisibility and Map values read here are not written back anywhere
				// below, so the old dependent scale's visibility and map are dropped.
				genericPointerScale.TryGetNamedAttributeStringValue("ScaleVisibility", out scaleVisibilityAttributeValue);
				genericPointerScale.TryGetNamedAttributeStringValue("Map", out mapAttributeValue);
				// If the old dependent scale lacks either divisions element, that variable is
				// reset to an empty element so the Speedometer branch can still set ParsedType
				// on it.
				if (!TryGetNamedElementValue(genericPointerScale, "DependentNumericScaleDefinition.MajorDivisions", out xamlMajorDivisions))
					xamlMajorDivisions = new TypelessXamlElement();
				if (!TryGetNamedElementValue(genericPointerScale, "DependentNumericScaleDefinition.MinorDivisions", out xamlMinorDivisions))
					xamlMinorDivisions = new TypelessXamlElement();
				
				elementToValidate.RemoveNamedPropertyElement(ClassName + ".DependentScaleDefinition");
			}
			
			// The visibility value is captured before the rename so it can be copied onto the
			// scale as its Visibility attribute. When the attribute is absent, the value added
			// there is null.
			bool hasScaleVisibility = elementToValidate.TryGetNamedAttributeStringValue("PrimaryScaleVisibility",
				out visibilityAttributeValue);

			if(hasScaleVisibility)
			{
				elementToValidate.RenameAttribute("PrimaryScaleVisibility", "ScaleVisibility");
			}
			
			// Only Speedometer gets a minimum size. Each dimension is set to 165 unless the
			// element already stores one.
			if (IsSpeedometer)
			{
				SetMinHeightAndWidth(elementToValidate);

			}

			// This reuses genericPointerScale, which by now may hold the removed dependent scale.
			// It is overwritten only when the primary ScaleDefinition exists; otherwise nothing
			// below runs.
			if (TryGetNamedElementValue(elementToValidate, ClassName + ".ScaleDefinition", out genericPointerScale))
			{
				// This renames by the short name "ScaleDefinition", while the lookup above used
				// the class-qualified key, so the rename depends on how RenameProperty matches
				// names.
				elementToValidate.RenameProperty("ScaleDefinition", "Scale");

				// The element keeps its namespace and only its type name changes, so every
				// NameWithNamespace created below shares that namespace.
				genericPointerScale.ParsedType = new NameWithNamespace("PrimaryNumericScale", genericPointerScale.ParsedType.Namespace);
				genericPointerScale.AttributePropertyValues.Add(new NameWithNamespace("Visibility", genericPointerScale.ParsedType.Namespace),
					visibilityAttributeValue);
				
				//IsRangeEditable
				genericPointerScale.RenameAttribute("Caption", "Label");
				genericPointerScale.RemoveNamedAttribute("IsRangeEditable");
					
				// The division renames run before the Speedometer branch, so the new NumericScale
				// names are already in place when the dependent scale is attached.
				RenameElementProperty(genericPointerScale, "NumericScaleDefinition.MajorDivisions", "NumericScale.MajorDivisions");
				RenameElementProperty(genericPointerScale, "NumericScaleDefinition.MinorDivisions", "NumericScale.MinorDivisions");
				
				if (IsSpeedometer)
				{
					// The Speedometer's secondary scale is rebuilt from fixed values: label KPH, a
					// map constant factor of 1.609344 (one mile in kilometres, so 60 on the
					// primary scale reads as about 96.56), and a translucent white label brush.
					TypelessXamlElement xamlDependentScale = new TypelessXamlElement();
					xamlDependentScale.ParsedType = new NameWithNamespace("DependentNumericScale", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace mapName = new NameWithNamespace("Map", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace labelBrushName = new NameWithNamespace("LabelBrush", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace labelName = new NameWithNamespace("Label", genericPointerScale.ParsedType.Namespace);
						
					xamlDependentScale.AttributePropertyValues.Add(labelBrushName, "#99FFFFFF");
					xamlDependentScale.AttributePropertyValues.Add(labelName, "KPH");
					xamlDependentScale.AttributePropertyValues.Add(mapName, "ConstantFactor:1.609344");
						
					NameWithNamespace majorDivisionsName = new NameWithNamespace("MajorDivisions", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace minorDivisionsName = new NameWithNamespace("MinorDivisions", genericPointerScale.ParsedType.Namespace);
						
					NameWithNamespace alignmentName = new NameWithNamespace("BaselineAlignment", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace tickSizeName = new NameWithNamespace("TickSize", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace tickBrushName = new NameWithNamespace("TickBrush", genericPointerScale.ParsedType.Namespace);
					NameWithNamespace tickVisibilityName = new NameWithNamespace("TickVisibility", genericPointerScale.ParsedType.Namespace);
						
					// This retypes the divisions taken from the old dependent scale in place. Add
					// throws if an attribute such as LabelBrush or TickSize already exists on
					// those divisions.
					xamlMajorDivisions.ParsedType = new NameWithNamespace("RangeLabeledDivisions", genericPointerScale.ParsedType.Namespace);
					xamlMinorDivisions.ParsedType = new NameWithNamespace("RangeDivisions", genericPointerScale.ParsedType.Namespace);
						
					xamlMajorDivisions.AttributePropertyValues.Add(labelBrushName, "#99FFFFFF");
					xamlMajorDivisions.AttributePropertyValues.Add(alignmentName, "Near");
					// The tick size is stored as the literal string "1, 8" and is parsed later by
					// whatever consumes the encoding.
					xamlMajorDivisions.AttributePropertyValues.Add(tickSizeName, "1, 8");
					xamlMajorDivisions.AttributePropertyValues.Add(tickBrushName, "#99FFFFFF");
						
					xamlDependentScale.ElementPropertyValues.Add(majorDivisionsName, xamlMajorDivisions);
						
					xamlMinorDivisions.AttributePropertyValues.Add(alignmentName, "Near");
					xamlMinorDivisions.AttributePropertyValues.Add(tickVisibilityName, "Collapsed");
						
					xamlDependentScale.ElementPropertyValues.Add(minorDivisionsName, xamlMinorDivisions);
						
					// The property key already carries a "niNumerics:" prefix in its name and is
					// also given the namespace. That differs from the other keys, which use bare
					// names.
					genericPointerScale.ElementPropertyValues.Add(new NameWithNamespace("niNumerics:PrimaryNumericScale.DependentScale", 
						genericPointerScale.ParsedType.Namespace), xamlDependentScale); // no more SpeedometerScale
				}
			}
		}

		private static void SetMinHeightAndWidth(TypelessXamlElement elementToValidate)
		{
			string minSizeValue = "165";
			string minHeightValue = string.Empty;
			string minWidthValue = string.Empty;
			// Only a missing attribute is filled in. An existing MinHeight or MinWidth is left as
			// stored, even if it is smaller than 165.
			if (!elementToValidate.TryGetNamedAttributeStringValue("MinHeight", out minHeightValue))
			{
				elementToValidate.AttributePropertyValues.Add(new NameWithNamespace("MinHeight", elementToValidate.ParsedType.Namespace), minSizeValue);
			}

			if (!elementToValidate.TryGetNamedAttributeStringValue("MinWidth", out minWidthValue))
			{
				elementToValidate.AttributePropertyValues.Add(new NameWithNamespace("MinWidth", elementToValidate.ParsedType.Namespace), minSizeValue);
				
			}
		}

		private static void RenameElementProperty(TypelessXamlElement value, string oldName, string newName)
		{
			// The keys are copied to a list first because ReplaceKey changes the dictionary while
			// it is being iterated. Every key whose name matches is renamed, whatever its
			// namespace.
			List<NameWithNamespace> majorDivisionsKeys = 
				value.ElementPropertyValues.Keys.Where(nwns => nwns.Name == oldName).ToList();
			
			foreach (NameWithNamespace key in majorDivisionsKeys)
			{
				value.ElementPropertyValues.ReplaceKey(key, new NameWithNamespace(newName, key.Namespace));
			}
		}

		/// <summary>
		/// Keys are matched by name only, ignoring namespace, and the first match wins. A key whose
		/// value is not a TypelessXamlElement returns false with the value set to null.
		/// </summary>
		protected bool TryGetNamedElementValue(TypelessXamlElement elementToValidate, string name, out TypelessXamlElement value)
		{
			value = null;
			var elementProperties = elementToValidate.ElementPropertyValues;
			var nws = elementProperties.Keys.FirstOrDefault(nwns => nwns.Name == name);

			if(nws != null && elementProperties[nws] is TypelessXamlElement)
			{
				value = (TypelessXamlElement)elementProperties[nws];
				return true;
			}
			
			return false;
		}
	}
	#endregion
	
	#region SpeedometerPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Speedometer.
	/// </summary>
	[ExportPropertyValidator("Speedometer", PresentationNamespace.XamlUri)]
	public class SpeedometerPropertyValidator : VehicleNumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Speedometer";}}

		/// <summary>Gets a value indicating whether the class is the Speedometer control.</summary>
		/// <value><code>true</code> when the class is Speedometer otherwise <code>false</code>.</value>
		protected override bool IsSpeedometer {get {return true;}}
	}
	#endregion

	#region FuelGaugePropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of FuelGauge.
	/// </summary>
	[ExportPropertyValidator("FuelGauge", PresentationNamespace.XamlUri)]
	public class FuelGaugePropertyValidator : VehicleNumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "FuelGauge";}}

		/// <summary>Gets a value indicating whether the class is the Speedometer control.</summary>
		/// <value><code>true</code> when the class is Speedometer otherwise <code>false</code>.</value>
		protected override bool IsSpeedometer {get {return false;}}
	}
	#endregion

	#region TachometerPropertyValidator
	/// <summary>
	/// Represents a class that is responsible for validating the source model elements of Tachometer.
	/// </summary>
	[ExportPropertyValidator("Tachometer", PresentationNamespace.XamlUri)]
	public class TachometerPropertyValidator : VehicleNumericPointerPropertyValidator
	{
		/// <summary>Gets the name of the class the validator is validating for.</summary>
		/// <value>The name of the class the validator is validating.</value>
		protected override string ClassName {get {return "Tachometer";}}

		/// <summary>Gets a value indicating whether the class is the Speedometer control.</summary>
		/// <value><code>true</code> when the class is Speedometer otherwise <code>false</code>.</value>
		protected override bool IsSpeedometer {get {return false;}}
	}
	#endregion
}
