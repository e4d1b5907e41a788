using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Represents a method. Datatype instances of this interface represent VirtualInstruments,
    /// subVIs, global and local vars, globals, emitters, etc(in the diagram hierarchy), basically
    /// a method of a type.
    /// </summary>
    public interface IMethodInfo : IMethodBase
    {
        /// <summary>
        /// Returns the ParameterInfo object representing the return parameter of this method.
        /// </summary>
        /// <returns>Returns the ParameterInfo object representing the return parameter of this method.</returns>
        IParameterInfo ReturnParameter { get; }

        /// <summary>
        /// Returns the return type of this method.
        /// </summary>
        IDataType ReturnType { get; }

        /// <summary>
        /// Gets the custom attributes of the return type.
        /// </summary>
        /// <returns>The custom attributes of the return type.</returns>
        ICustomAttributeProvider ReturnTypeCustomAttributes { get; }

        /// <summary>
        /// Returns the method for the top most type in the hierarchy that defines the
        /// slot used by this method. Returns itself when this is the case.
        /// </summary>
        /// <returns>The method for the top most type in the hierarchy that defines the
        /// slot used by this method.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IMethodInfo GetBaseDefinition();

        /// <summary>
        /// Gets the generic method definition where this particluar generic
        /// method was defined.
        /// </summary>
        /// <returns>The generic method definition. Throws exceptions if this
        /// method is not a generic method</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IMethodInfo GetGenericMethodDefinition();

        /// <summary>
        /// Substitutes the elements of an array of types for the type parameters of the current generic method. 
        /// Please Note: This method throws ArgumentException exception when the type arguments don't
        /// satisfy the constraints of the current generic method.
        /// </summary>
        /// <param name="typeArguments">
        /// Represents the array the types to be substituted for the type
        /// parameters of the current generic method.
        /// </param>
        /// <returns>
        /// Returns the method where the type parameters of the current generic method
        /// are replaced with the elements of typeArguments.
        /// </returns>
        IMethodInfo MakeGenericMethod(params IDataType[] typeArguments);
    }
}
