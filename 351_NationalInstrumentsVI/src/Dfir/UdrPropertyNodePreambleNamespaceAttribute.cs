using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Data associated with a block diagram output terminal
    /// Contains the node that writes the value, the data type and a name
    /// </summary>
    public sealed class MethodOutputTerminalInfo
    {
        /// <summary>
        /// Create a new <see cref="MethodOutputTerminalInfo"/>
        /// </summary>
        public MethodOutputTerminalInfo(Terminal terminal, ValriTor dataType, string name)
        {
            // Values are stored as given; none of the three is checked for null. MethodTerminal
            // stays settable after construction, while DataType and Name do not.
            MethodTerminal = terminal;
            DataType = dataType;
            Name = name;
        }

        /// <summary>
        /// The terminal on the method node
        /// </summary>
        public Terminal MethodTerminal { get; set; }
        /// <summary>
        /// The data type for this Block Diagram output terminal
        /// </summary>
        public ValriTor DataType { get; private set; }
        /// <summary>
        /// The name for the terminal.  Useful for ugly terminal wiring
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// A metadata view class containing the resources supplied by <see cref="UdrPropertyNodePreambleNamespaceAttribute"/>
    /// </summary>
    public class UdrPropertyNodePreambleInfoImplementation : MetadataViewBase, IUdrPropertyNodePreambleInfo
    {
        /// <summary>
        /// Creates a new instance of UdrPropertyNodePreambleInfoImplementation
        /// </summary>
        /// <param name="metadataValues"> Resource metadata. The expected keys are: UdrNamespace </param>
        public UdrPropertyNodePreambleInfoImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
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
    /// Use this attribute to designate a .Net type as one that is relevant to Udr Property Node Preamble generation in the DFIR backend.
    /// <para>
    /// The type designated with this attribute must be registered in <see cref="PluginMetadata"/> as an ExportAttribute using <see cref="IUdrPropertyNodePreambleInfo"/>.
    /// </para>
    /// <para>
    /// In your .Net assembly, link this to the implementing type using <c>RegisterAssemblyPart.Add(TypeCatalog, typeof(UdrPropertyNodePreambleNamespaceAttribute))</c>.
    /// </para>
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class UdrPropertyNodePreambleNamespaceAttribute : Attribute
    {
        /// <summary>
        /// Create a new UdrPropertyNodePreambleNamespaceAttribute instance. 
        /// </summary>
        /// <param name="udrNamespace">The plugin-defined namespace to insert into the code.  This is passed as MetadataAttribute metadata to the associated implementing type.  Key is <c>typeof(IUdrPropertyNodePreambleInfo).</c></param>
        public UdrPropertyNodePreambleNamespaceAttribute(string udrNamespace)
        {
            // Stored without validation; null or empty passes straight through as the UdrNamespace
            // metadata read by UdrPropertyNodePreambleInfoImplementation.
            UdrNamespace = udrNamespace;
        }

        /// <summary>
        /// The UdrNamespace associated with this resource.
        /// </summary>
        public string UdrNamespace { get; private set; }
    }
}
