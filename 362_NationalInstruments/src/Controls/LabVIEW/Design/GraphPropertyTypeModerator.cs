#region

using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;

#endregion

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Allows a Graph or Chart node to bind to the common data types that
    /// the node can accept and display.
    /// </summary>
    public class GraphPropertyTypeModerator : IPropertyTypeModerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphPropertyTypeModerator"/> class.
        /// </summary>
        /// <param name="chartMode">if set to <c>true</c> [chart mode].</param>
        public GraphPropertyTypeModerator(bool chartMode)
        {
            ChartMode = chartMode;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [chart mode].
        /// </summary>
        private bool ChartMode
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the default property for a binding operation. 
        /// If a default property cannot be deduced, null should be returned.
        /// </summary>
        /// <returns>Name of a default property.</returns>
        public string GetDefaultProperty()
        {
            return "DataSource";
        }

        /// <summary>
        /// Provides the preferred binding behavior for a property. Returns null if
        /// no preferred behavior can be determined.
        /// </summary>
        /// <param name="propertyName">The property/entanglement name to return a behavior for.</param>
        /// <returns>The preferred binding information for the property.</returns>
        public PropertyBindingBehavior GetPreferredBehavior(string propertyName)
        {
            // Only DataSource has a preferred behavior; any other name gets null.
            if (propertyName == "DataSource")
            {
                if (ChartMode)
                {
                    // A chart prefers scalar doubles with a buffer of 1024. A graph prefers a
                    // whole double[] with a buffer of 1.
                    return new PropertyBindingBehavior(typeof(double), true, 1024);
                }

                // Arrays of variants work on the graph, but for the purpose of the common primitives, returning double[] is a better default.
                return new PropertyBindingBehavior(typeof(double).MakeArrayType(), true, 1);
            }
            return null;
        }

        /// <summary>
        /// Returns a value indicating whether a given binding behavior is compatible with a given
        /// property/entanglement.
        /// </summary>
        /// <param name="propertyName">The property/entanglement name to check against.</param>
        /// <param name="behavior">The behavior to check.</param>
        /// <returns>True if the given binding behavior can be bound to the property/entanglement.</returns>
        public PropertyTypeCompatibility IsCompatibleBehavior(string propertyName, PropertyBindingBehavior behavior)
        {
            if (propertyName == "DataSource")
            {                                
                // Arrays of rank 1 or 2 are judged by their element type. A non-array type needs a
                // buffer size above 1, so a single unbuffered scalar is rejected even if it
                // converts.
                Type dataType = behavior.DataType;

                // First, check for arrays
                if (dataType.IsArray)
                {
                    // Jagged arrays have rank 1, so double[][] passes this test. Its element type
                    // double[] is a reference type, which CheckElementType then rejects.
                    if (dataType.GetArrayRank() > 2)
                        return PropertyTypeCompatibility.Invalid;

                    // We'll check for support of this type of array (i.e. any struct type, variant, or scalar)
                    dataType = dataType.GetElementType();
                }
                else if (behavior.BufferSize <= 1)
                {
                    return PropertyTypeCompatibility.Invalid;
                }

                // The element must convert to double, or to Point when not in chart mode.
                if (!CheckElementType(dataType))
                {
                    return PropertyTypeCompatibility.Invalid;
                }

                return PropertyTypeCompatibility.Exact;                
            }
            // An unknown name is reported as not found, not as invalid.
            return PropertyTypeCompatibility.EntangledPropertyNotFound;
        }

        /// <summary>
        /// Only value types can pass; reference types, strings included, are always rejected.
        /// CanConvert takes an object, so a default instance stands in for the type. For int that
        /// instance is 0.
        /// </summary>
        private bool CheckElementType(Type elementType)
        {
            // Can't convert any strings to anything at this time.  Another condition for unsupported types...
            if (elementType.IsValueType)
            {
                object sampleObject = Activator.CreateInstance(elementType);
                if (DataConverter.CanConvert(sampleObject, typeof(double)))
                {
                    return true;
                }
                else
                if (!ChartMode && DataConverter.CanConvert(sampleObject, typeof(Point)))
                {
                    return true; // XY Graphs may, in fact, work                    
                }
            }

            return false;
        }

        /// <summary>
        /// Returns an enumerable with names of all properties to be included in a binding operation
        /// together with the property specified. Can be null to indicate that no property
        /// entanglement should be observed.
        /// </summary>
        /// <param name="propertyName">Name of an entangled property.</param>
        /// <returns>Names of all properties to be included in a bind.</returns>
        public IEnumerable<string> GetEntangledProperties(string propertyName)
        {
            // Null tells the binder that no property is entangled with DataSource.
            return null;
        }

        /// <summary>
        /// Returns the type of a property given a new binding behavior and name of an entangled property.
        /// </summary>
        /// <param name="propertyName">The property/entanglement name to check against.</param>
        /// <param name="newBehavior">The new behavior to check.</param>
        /// <param name="entangledPropertyName">The additional property name to check against.</param>
        /// <returns>The type of the property given the new binding behavior and entangled property.</returns>
        public Type GetEntangledPropertyType(string propertyName, PropertyBindingBehavior newBehavior, string entangledPropertyName)
        {
            // GetEntangledProperties returns null, so callers that honour it never get here.
            // Otherwise this always throws.
            throw new NotSupportedException("This controls supports no entangled properties");
        }
    }
}
