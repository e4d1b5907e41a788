using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// This interface represents the parameters of a method
    /// </summary>
    public interface IParameterInfo
    {
        /// <summary>
        /// Gets a value representing the attributes associated with this parameter.
        /// </summary>
        ParameterAttributes Attributes { get; }

        /// <summary>
        /// The default value of the default parameter.
        /// </summary>
        object DefaultValue { get; }

        /// <summary>
        /// Returns true if this iis an input parameter.
        /// </summary>
        bool IsIn { get; }

        /// <summary>
        /// Returns true if this parameter is the locale identifier (LCID)
        /// of the caller.
        /// </summary>
        bool IsLcid { get; }

        /// <summary>
        /// true if this parameter is an opional parameter.
        /// </summary>
        bool IsOptional { get; }

        /// <summary>
        /// true if this iis an output parameter.
        /// </summary>
        bool IsOut { get; }

        /// <summary>
        /// Returns true if this is the return value.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Retval", Justification = "TODO")]
        bool IsRetval { get; }

        /// <summary>
        /// Returns the member that belongs to the parent member.
        /// </summary>
        IMemberInfo Member { get; }

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns the datatype for the parameter.
        /// </summary>
        IDataType ParameterType { get; }

        /// <summary>
        /// Return the location of the parameter in the signature.
        /// </summary>
        int Position { get; }

        /// <summary>
        /// The value of raw default value.
        /// </summary>
        object RawDefaultValue { get; }

        /// <summary>
        /// Returns an array of all of the custom attributes defined on this parameter,
        /// excluding named attributes, or an array with zero (0) elements if no attributes are defined.
        /// </summary>
        /// <param name="inherit">
        /// true to search this parameter's inheritance chain to find the attributes;
        /// otherwise, false. This parameter/option is ignored for parameters.
        /// </param>
        /// <returns>
        /// An array of Objects containing all the custom attributes defined for this type.
        /// </returns>
        object[] GetCustomAttributes(bool inherit);

        /// <summary>
        /// Returns an array of all of the custom attributes defined on this parameter,
        /// excluding named attributes, or an array with zero (0) elements if no attributes are defined.
        /// </summary>
        /// <param name="attributeType">
        /// The type for which the custom attributes are to be returned.
        /// </param>
        /// <param name="inherit">
        /// true to search this parameter's inheritance chain to find the attributes;
        /// otherwise, false. This parameter/option is ignored for parameters.
        /// </param>
        /// <returns>
        /// An array of Objects containing all the custom attributes defined for this type
        /// .
        /// </returns>
        object[] GetCustomAttributes(Type attributeType, bool inherit);

        /// <summary>
        /// Gets the optional custom modifiers of the parameter.
        /// </summary>
        /// <returns>The optional custom modifiers of the parameter.</returns>
        IDataType[] GetOptionalCustomModifiers();

        /// <summary>
        /// Gets the required custom modifiers of the parameter.
        /// </summary>
        /// <returns>The required custom modifiers of the parameter.</returns>
        IDataType[] GetRequiredCustomModifiers();

        /// <summary>
        /// Indicates whether one or more instance of attributeType is defined on this parameter. 
        /// </summary>
        /// <param name="attributeType">The type of the custom attribute</param>
        /// <param name="inherit">
        /// true to search this parameter's inheritance chain to find the attributes;
        /// otherwise, false. This parameter/option is ignored for parameters.
        /// </param>
        /// <returns>
        /// Return true if the attribute of the given type is defined for
        /// this parameter. Otherwise 'false will be returned.
        /// </returns>
        bool IsDefined(Type attributeType, bool inherit);
    }
}
