using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Represents a standard property type moderator for all shapes.
	/// </summary>
    internal class ShapePropertyTypeModerator :
        IPropertyTypeModerator
    {
        /// <summary>
        /// The constructor is private, so this is the only instance, shared by all shapes.
        /// </summary>
        internal static ShapePropertyTypeModerator Singleton =
            new ShapePropertyTypeModerator();

		#region Construction
		private ShapePropertyTypeModerator() {}
		#endregion

		#region IIsReadPropertyTypeModerator
        /// <summary>
        /// Gets the default property for the ReadPropertyNodeModel
        /// </summary>
        public string GetDefaultProperty()
        {
            return String.Empty;
        }
		
		/// <summary>
		/// Gets the entangled properties for the given property.
		/// </summary>
		/// <param name="propertyName">Name of the property with the entangled properties.</param>
		/// <returns>A collection of property names entangled with the given property; may be null.</returns>
		public IEnumerable<string> GetEntangledProperties(string propertyName)
		{
			// Null means shapes have no entangled properties. Callers must therefore not ask for
			// an entangled type, because GetEntangledPropertyType always throws.
			return null;
		}

		/// <summary>
		/// Gets the type of the entangled property.
		/// </summary>
		/// <param name="propertyName">Name of the property as known to this moderator.</param>
		/// <param name="newBehavior">The proposed new behavior.</param>
		/// <param name="entangledPropertyName">Name of the entangled, dependent property.</param>
		/// <returns>The type of the entangled property.</returns>
		/// <remarks>If GetEntangledProperties returns null, this method should throw NotSupportedException.</remarks>
		public System.Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
		{
			// This pairs with the null returned by GetEntangledProperties.
			throw new System.NotSupportedException("This control has no entangled types.");
		}

		/// <summary>
		/// Gets the preferred behavior for the given property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>The preferred behavior.</returns>
		public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
		{
            // The stroke dash array is a dynamic array property (not likely to be many-valued, though) 
            // of floating-point numbers. We treat this like a multi-valued scalar property (a dynamic 
            // array with buffer size 1). We, by definition, default to double.
            if (propertyName == "StrokeDashArray")
                return new PropertyBindingBehavior(typeof(double).MakeArrayType(), false);
            
            // the default behavior is fine for the normal, single-valued properties
			return null;
		}

		/// <summary>
		/// Determines if the new behavior is compatible with the given property.
		/// </summary>
		/// <param name="propertyName">Name of the property to check.</param>
		/// <param name="newBehavior">The proposed new behavior.</param>
		/// <returns>The compatibility of the behavior.</returns>
		public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior newBehavior)
		{
            // StrokeDashArray, while dynamic, is effectively a scalar property, and it can only 
            // be of type double
            if (propertyName == "StrokeDashArray")
            {
                // a scalar array of doubles is what we want
                if ((newBehavior.BufferSize == 1) && (newBehavior.DataType == typeof(double).MakeArrayType()))
                    return PropertyTypeCompatibility.Ok;

                // otherwise, flag it as unavailable
                return PropertyTypeCompatibility.Unavailable;
            }

            // other properties are not moderated here.
            return PropertyTypeCompatibility.Unmoderated;
		}
		#endregion
	}
}
