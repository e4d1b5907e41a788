using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A metadata view class containing the resources supplied by <see cref="UdrPropertyNodePostambleNamespaceAttribute"/>
    /// </summary>
    public class UdrPropertyNodePostambleInfoImplementation : MetadataViewBase, IUdrPropertyNodePostambleInfo
    {
        /// <summary>
        /// Creates a new instance of UdrPropertyNodePostambleInfoImplementation
        /// </summary>
        /// <param name="metadataValues"> Resource metadata. The expected keys are: UdrNamespace </param>
        public UdrPropertyNodePostambleInfoImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <summary>
        /// The UdrNamespace associated with this resource.
        /// </summary>
        public string UdrNamespace { get; private set; }
    }
}

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Use this attribute to designate a .Net type as one that is relevant to Udr Property Node Postamble generation in the DFIR backend.
    /// <para>
    /// The type designated with this attribute must be registered in <see cref="PluginMetadata"/> as an ExportAttribute using <see cref="IUdrPropertyNodePostambleInfo"/>.
    /// </para>
    /// <para>
    /// In your .Net assembly, link this to the implementing type using <c>RegisterAssemblyPart.Add(TypeCatalog, typeof(UdrPropertyNodePostambleNamespaceAttribute))</c>
    /// </para>
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class UdrPropertyNodePostambleNamespaceAttribute : Attribute
    {
        /// <summary>
        /// Create a new UdrPropertyNodePostambleNamespaceAttribute instance. 
        /// </summary>
        /// <param name="udrNamespace">The UdrNamespace associated with this resource.  This is passed as MetadataAttribute metadata to the associated implementing type.  Key is <c>typeof(IUdrPropertyNodePostambleInfo).</c></param>
        public UdrPropertyNodePostambleNamespaceAttribute(string udrNamespace)
        {
            // The value is stored as given; null or empty is not checked here, so whatever is
            // passed becomes the UdrNamespace metadata seen by the implementing type's metadata
            // view.
            UdrNamespace = udrNamespace;
        }

        /// <summary>
        /// The UdrNamespace associated with this resource.
        /// </summary>
        public string UdrNamespace { get; private set; }
    }
}
