using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Interface to the Meta Element Generation system.
    /// Property datatypes do not execute any code, they only specify access information for vars, properties etc.
    /// </summary>
    public interface IPropertyInfo : IMemberInfo
    {
        /// <summary>
        /// Returns the property attributes of this PropertyInfo object.
        /// </summary>
        PropertyAttributes Attributes { get; }

        /// <summary>
        /// Returns the PropertyInfo object for the compiled property.
        /// </summary>
        PropertyInfo CompiledProperty { get; }

        /// <summary>
        /// Returns true if the PropertyInfo object represents a Get Property
        /// </summary>
        bool CanRead { get; }

        /// <summary>
        /// Returns true if the PropertyInfo object represents a Set Property
        /// </summary>
        bool CanWrite { get; }

        /// <summary>
        /// Gets information about whether this PropertyInfo object is compiled.
        /// </summary>
        bool IsCompiled { get; }

        /// <summary>
        /// Checks if this PropertyInfo object represents a special runtime method.
        /// </summary>
        bool IsSpecialName { get; }

        /// <summary>
        /// Returns the datatype for this property.
        /// </summary>
        IDataType PropertyType { get; }

        /// <summary>
        /// Returns the public get and set methods of this property.
        /// </summary>
        /// <returns>
        /// Returns the public get and set methods of this property.
        /// </returns>
        IMethodInfo[] GetAccessors();

        /// <summary>
        /// Returns the get and set methods of this property.
        /// </summary>
        /// <param name="nonPublic">
        /// If true, the method may return a nonpublic accessor.
        /// </param>
        /// <returns>
        /// Returns the get and set methods of this property.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo[] GetAccessors(bool nonPublic);

        /// <summary>
        /// Returns a MethodInfo object that represents the get method of this property, or null
        /// if no get accessors exist.
        /// </summary>
        /// <returns>
        /// Returns a MethodInfo object representing the get method for this property, if the
        /// method exists, returns null otherwise.
        /// </returns>
        IMethodInfo GetGetMethod();

        /// <summary>
        /// Returns a MethodInfo object that represents the get method of this property, or null
        /// if no get accessors exist.
        /// </summary>
        /// <param name="nonPublic">
        /// true if a public or non-public get method is to be returned; false if only a public
        /// get method is to be returned.
        /// </param>
        /// <returns>
        /// Returns a MethodInfo object representing the get method for this property, if the
        /// method exists, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo GetGetMethod(bool nonPublic);

        /// <summary>
        /// Returns all indexed arguments of this property.
        /// </summary>
        /// <returns>
        /// Returns all indexed arguments of this property.
        /// </returns>
        IParameterInfo[] GetIndexParameters();

        /// <summary>
        /// Returns a MethodInfo object that represents the set method of this
        /// property, or null if no set accessors exist.
        /// </summary>
        /// <returns>
        /// Returns a MethodInfo object that represents the set method of this
        /// property, or null if no set accessors exist.
        /// </returns>
        IMethodInfo GetSetMethod();

        /// <summary>
        /// Returns a MethodInfo object that represents the set method of this
        /// property, or null if no set accessors exist.
        /// </summary>
        /// <param name="nonPublic">
        /// true if a public or non-public set method is to be returned; false if only a public set
        /// method is to be returned.
        /// </param>
        /// <returns>
        /// Returns a MethodInfo object that represents the set method of this
        /// property, or null if no set accessors exist.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo GetSetMethod(bool nonPublic);
    }
}
