using System;

// Written new (declared in no part): the attributes with which the Chebyshev highpass and bandpass compilation nodes
// (LVAXDesign.cs) name the library function each overload stands for and how a constructor's name is resolved. Nothing
// in the tree reads them; the group of an overload is its IOverloadGroup.
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>Names the library function ("library:function") that a compilation node is an overload of.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class OverloadAttribute : Attribute
    {
        public OverloadAttribute(string functionPath)
        {
            FunctionPath = functionPath;
        }

        /// <summary>Gets the library function's path.</summary>
        public string FunctionPath { get; }
    }

    /// <summary>Names the type that resolves the fully qualified name of the function a member builds a call of.</summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
    internal sealed class FullyQualifiedNameResolverAttribute : Attribute
    {
        public FullyQualifiedNameResolverAttribute(Type resolverType)
        {
            ResolverType = resolverType;
        }

        /// <summary>Gets the resolver's type.</summary>
        public Type ResolverType { get; }
    }

    /// <summary>The resolver of a method call's fully qualified name: the name is the call's target
    /// (the source-model node's <c>Target</c>, which the compilation node's constructor passes on).</summary>
    internal sealed class MethodFullyQualifiedNameResolver
    {
    }
}
