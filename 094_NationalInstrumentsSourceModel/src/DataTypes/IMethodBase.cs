using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// This interface represents a method datatype.
    /// </summary>
    public interface IMethodBase : IMemberInfo, NationalInstruments.SourceModel.Naming.IQualifiedObject
    {
        /// <summary>
        /// Returns a value representing the attributes associated with this type.
        /// </summary>
        MethodAttributes Attributes { get; }

        /// <summary>
        /// Returns a value indicating the calling conventions of this method.
        /// </summary>
        CallingConventions CallingConvention { get; }

        /// <summary>
        /// Gets the equilavent compiled method of this method datatype instance.
        /// </summary>
        MethodBase CompiledMethod { get; }

        /// <summary>
        /// checks if the method contains any generic parameters.
        /// </summary>
        bool ContainsGenericParameters { get; }

        /// <summary>
        /// checks if the method is an abstract method.
        /// </summary>
        bool IsAbstract { get; }

        /// <summary>
        /// Checks if the method is accessible only in this assembly.
        /// </summary>
        bool IsAssembly { get; }

        /// <summary>
        /// Checks if this is a method Datatype instance represents a compiled method.
        /// </summary>
        bool IsCompiled { get; }

        /// <summary>
        /// Gets a value indicating whether the method is a constructor.
        /// </summary>
        bool IsConstructor { get; }

        /// <summary>
        /// Checks if the method is accessible by the parent type only.
        /// </summary>
        bool IsFamily { get; }

        /// <summary>
        /// Checks if the method is accessible by sub types only in this assembly.
        /// </summary>
        bool IsFamilyAndAssembly { get; }

        /// <summary>
        /// Checks if the method is accessible by sub types anywhere, as well as throughout this assembly.
        /// </summary>
        bool IsFamilyOrAssembly { get; }
        /// <summary>
        /// Checks if the method is final.
        /// </summary>
        bool IsFinal { get; }

        /// <summary>
        /// Checks if the method is a Generic Method.
        /// </summary>
        bool IsGenericMethod { get; }

        /// <summary>
        /// Checks if the method is a Generic Method Defintion.
        /// </summary>
        bool IsGenericMethodDefinition { get; }

        /// <summary>
        /// Checks if the method declaration only hides a method with the same signature in the base type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sig", Justification = "TODO")]
        bool IsHideBySig { get; }

        /// <summary>
        /// Checks if the method has private access
        /// </summary>
        bool IsPrivate { get; }

        /// <summary>
        /// Checks if the method has public access
        /// </summary>
        bool IsPublic { get; }

        /// <summary>
        /// A special runtime method for the method.
        /// </summary>
        bool IsSpecialName { get; }

        /// <summary>
        /// Checks if the method is static.
        /// </summary>
        bool IsStatic { get; }

        /// <summary>
        /// Checks if the method is a Virtual method.
        /// </summary>
        bool IsVirtual { get; }

        /// <summary>
        /// Checks if the method is a Virtual Instrument method.
        /// </summary>
        bool IsVirtualInstrument { get; }

        /// <summary>
        /// Returns an Array of Type objects that are generic arguments to this method.
        /// </summary>
        /// <returns>
        /// Returns an Array of Type objects that are generic arguments to this method.
        /// </returns>
        IDataType[] GetGenericArguments();

        /// <summary>
        /// Returns the MethodImplementationFlags.
        /// </summary>
        /// <returns>Returns the MethodImplementationFlags.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        MethodImplAttributes GetMethodImplementationFlags();

         /// <summary>
        /// Gets a parameter information, representing the parameters of this method datatype.
        /// </summary>
        /// <returns> A list of parameter information datatypes.</returns> 
        IParameterInfo[] GetParameters();
    }
}
