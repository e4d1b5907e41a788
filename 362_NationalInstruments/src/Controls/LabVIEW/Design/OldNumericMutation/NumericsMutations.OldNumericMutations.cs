using System;
using NationalInstruments.PropertyEditing;
using System.Globalization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
	#region OldNumericsPropertyValidator
	/// <summary>
	/// Represents class that is responsible for validating source model elements of all Old numeric controls.
	/// </summary>
	public abstract class OldNumericsPropertyValidator : IPropertyValidator
	{
		/// <summary>Validates the properties specified in the control's design-time encoding.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <remarks>Since design-time encodings are not immutable, this encoding may change if any source model element was invalid.</remarks>
		public void ValidateProperties(TypelessXamlElement elementToValidate)
		{
			// The Representation attribute is removed from the element here. A second run of the
			// validator would therefore see the default representation and could choose a
			// different type name.
			OldRepresentation = GetOldRepresentation(elementToValidate);
			// Both properties must be set before RenameClass, because the class rename builds the
			// new type name from NewTypeName.
			NewTypeName = OldRepresentationToNewTypeName(OldRepresentation);
			// RenameClass must be called first so subclasses can properly set the class
			// when calling ValidatePropertiesCore.
			RenameClass(elementToValidate);
			// Call the property modification logic.
			ValidatePropertiesCore(elementToValidate);
		}
		
		/// <summary>Function that must be defined by the subclass that renames the class.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <remarks>Since design-time encodings are not immutable, this encoding may change if any source model element was invalid.</remarks>
		protected abstract void RenameClass(TypelessXamlElement elementToValidate);

		/// <summary>Used by the subclass to determine if the cluster supports infinity. If not the range will be validated.</summary>
		protected bool SupportsInfinity {get; set;}

		/// <summary>Modification logic that is common to all Old X-Scale variants.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		public virtual void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
		{
			// Rename the Increment property
			elementToValidate.RenameAttribute("Increment", "Interval");

			// Get the old ReadOnly property value.
			string readOnlyPropertyValue = GetAndRemoveAttribute(elementToValidate, "ReadOnly", "False");

			// If Read only is True, then set the control's InteractionMode property to "ReadOnly". 
			if (readOnlyPropertyValue.Equals("True", StringComparison.OrdinalIgnoreCase))
			{
				// The indexer overwrites any InteractionMode already on the element. When ReadOnly
				// is False or absent, InteractionMode is left untouched.
				NameWithNamespace interactionModeName = new NameWithNamespace("InteractionMode", elementToValidate.ParsedType.Namespace);
				elementToValidate.AttributePropertyValues[interactionModeName] = "ReadOnly";
			}
		}

		/// <summary>
		/// A null culture falls back to the invariant culture, and a null separator falls back to a
		/// comma.
		/// </summary>
		private static string GetListSeparator(CultureInfo culture)
		{
			if(culture == null)
			{
				culture = CultureInfo.InvariantCulture;
			}

			string listSeparator = culture.TextInfo.ListSeparator ?? ",";
			return listSeparator;
		}

		/// <summary>Gets and removes the attribute for the property.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <param name="propertyName">The name of the property to get and remove.</param>
		/// <param name="defaultValue">The defaultValue of the property if the property was not present in the XAML.</param>
		/// <returns>The value string of the given property, possibly the default value</returns>
		protected static string GetAndRemoveAttribute(TypelessXamlElement elementToValidate, string propertyName, string defaultValue)
		{
			string propertyValue;
			// The attribute is removed only when it was present, so a missing property leaves the
			// element unchanged and yields the default.
			if (!elementToValidate.TryGetNamedAttributeStringValue(propertyName, out propertyValue))
			{
				propertyValue = defaultValue;
			}
			else
			{
				elementToValidate.RemoveNamedProperty(propertyName);
			}
			return propertyValue;
		}

		/// <summary>Gets the old representation of the property if it exists and not default representation if it does not.</summary>
		/// <returns>The old default representation.</returns>
		protected string OldRepresentation { get; private set; }
		
		/// <summary>Gets the old representation of the property if it exists and not default representation if it does not.</summary>
		/// <returns>The old default representation.</returns>
		private string GetOldRepresentation(TypelessXamlElement elementToValidate)
		{
			// Subclasses control the result for elements with no stored representation by
			// overriding OldDefaultRepresentation.
			string oldRepresentationValue = GetAndRemoveAttribute(elementToValidate, "Representation", OldDefaultRepresentation);
			return oldRepresentationValue;
		}

		/// <summary>Returns if the value is integer.</summary>
		/// <param name="oldRepresentation">The old representation of the cluster.</param>
		/// <returns>True if integer otherwise false.</returns>
		protected static bool IsIntegerRepresentation(string oldRepresentation)
		{
			// The comparison ignores case, so "i32" counts as an integer. "Double" and "Single"
			// are the only non-integer names that OldRepresentationToNewTypeName maps.
			return oldRepresentation.Equals("I64", StringComparison.OrdinalIgnoreCase) || oldRepresentation.Equals("I32", StringComparison.OrdinalIgnoreCase) ||
			oldRepresentation.Equals("I16", StringComparison.OrdinalIgnoreCase) || oldRepresentation.Equals("I8", StringComparison.OrdinalIgnoreCase) ||
			oldRepresentation.Equals("U64", StringComparison.OrdinalIgnoreCase) || oldRepresentation.Equals("U32", StringComparison.OrdinalIgnoreCase) ||
			oldRepresentation.Equals("U16", StringComparison.OrdinalIgnoreCase) || oldRepresentation.Equals("U8", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Gets the old default representation. This allows subclasses to override with their default behavior.</summary>
		/// <returns>The old default representation.</returns>
		protected virtual string OldDefaultRepresentation
		{
			get { return "Double"; }
		}

		/// <summary>Gets the New typed name.</summary>
		/// <returns>The new typed name.</returns>
		protected string NewTypeName { get; private set; }
		
		/// <summary>Converts the old representation to the new type name.</summary>
		/// <returns>The new type name.</returns>
		private string OldRepresentationToNewTypeName(string oldRepresentation)
		{
			// Double and Single are returned exactly as stored, so a lowercase "double" yields
			// "double" rather than "Double" in the new type name.
			if (oldRepresentation.Equals("Double", StringComparison.OrdinalIgnoreCase) || oldRepresentation.Equals("Single", StringComparison.OrdinalIgnoreCase))
			{
				return oldRepresentation;
			}
			else if (oldRepresentation.Equals("I64", StringComparison.OrdinalIgnoreCase))
			{
				return "Int64";
			}
			else if (oldRepresentation.Equals("I32", StringComparison.OrdinalIgnoreCase))
			{
				return "Int32";
			}
			else if (oldRepresentation.Equals("I16", StringComparison.OrdinalIgnoreCase))
			{
				return "Int16";
			}
			else if (oldRepresentation.Equals("I8", StringComparison.OrdinalIgnoreCase))
			{
				return "Int8";
			}
			else if (oldRepresentation.Equals("U64", StringComparison.OrdinalIgnoreCase))
			{
				return "UInt64";
			}
			else if (oldRepresentation.Equals("U32", StringComparison.OrdinalIgnoreCase))
			{
				return "UInt32";
			}
			else if (oldRepresentation.Equals("U16", StringComparison.OrdinalIgnoreCase))
			{
				return "UInt16";
			}
			else if (oldRepresentation.Equals("U8", StringComparison.OrdinalIgnoreCase))
			{
				return "UInt8";
			}
			// Default is double
			else
			{
				// An unrecognised representation becomes Double rather than failing, so a mistyped
				// value turns the control into a Double variant without any error.
				return "Double";
			}
		}

		/// <summary>Converts the old Display property to the new Visibility property.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		/// <param name="oldPropertyName">The old property name.</param>
		/// <param name="newPropertyName">The new property name.</param>
		protected static void ConvertDisplayToVisibility(TypelessXamlElement elementToValidate, string oldPropertyName, string newPropertyName)
		{
			string oldPropertyValue;
			if (elementToValidate.TryGetNamedAttributeStringValue(oldPropertyName, out oldPropertyValue))
			{
				// Only a case-insensitive "False" maps to Collapsed. Any other stored value,
				// including an empty one, maps to Visible.
				elementToValidate.RenameAttribute(oldPropertyName, newPropertyName, oldPropertyValue.Equals("False", StringComparison.OrdinalIgnoreCase) ? "Collapsed" : "Visible");
			}
		}
	}
	#endregion

	#region OldNumericsSimpleNameChangePropertyValidator
	/// <summary>
	/// Represents class that is responsible for validating source model elements of all Old numeric controls.
	/// </summary>
	public abstract class OldNumericsSimpleNameChangePropertyValidator : OldNumericsPropertyValidator
	{
		/// <summary>Defines the control's new class name.</summary>
		/// <returns>The name of the class the validator is validating.</returns>
		protected abstract string NewClassName { get; }

		/// <summary>Gets the New class name.</summary>
		/// <returns>The new class name.</returns>
		protected string NewClassNameWithType { get; private set; }


		/// <summary>This method renames the class name.</summary>
		/// <param name="elementToValidate">The element representing the control's design-time encoding.</param>
		protected override void RenameClass(TypelessXamlElement elementToValidate)
		{
			// The type prefix goes in front of the class name. For example, I32 with a
			// NewClassName of "Slider" gives "Int32Slider", which matches the exported validator
			// names.
			NewClassNameWithType = NewTypeName + NewClassName;
			// Set the new class name on the triple parsed type name.
			// Note, if the property validators or source model were to use a more structured type in the future, modifications to this code would have to occur.
			elementToValidate.ParsedType.Name = NewClassNameWithType;
		}
	}
	#endregion
}
