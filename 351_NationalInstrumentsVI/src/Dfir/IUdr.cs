/*
 * Declares the contracts for decomposing a UDR property node. A preamble works from the UDR class,
 * its properties, the method type and the method name, using a dictionary of input terminals keyed
 * by string. A postamble does the same with output terminal info. MethodOutputTerminalKeys holds
 * the string keys, and two metadata views expose a UdrNamespace for each kind of part.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.VI.Common;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Describes UDR properties in a way that doesn't require solution dependencies.
    /// </summary>
    public interface IUdrProperty
    {
        string PropertyId { get; }
        ValriTor ValriTor { get; }
    }

    /// <summary>
    /// Describes a part that allows decomposing a UDR property node at the frontend.
    /// </summary>
    public interface IUdrPropertyNodePreamble
    {
        void Decompose(ValriTor udrClass, IEnumerable<IUdrProperty> properties, ValriTor methodType, ExtendedQualifiedName methodName, Dictionary<string, Terminal> methodInputTerminals);
    }

    /// <summary>
    /// This is the output counterpart of the preamble: its dictionary maps keys to
    /// MethodOutputTerminalInfo instead of Terminal.
    /// </summary>
    public interface IUdrPropertyNodePostamble
    {
        void Decompose(ValriTor udrClass, IEnumerable<IUdrProperty> properties, ValriTor methodType, ExtendedQualifiedName methodName, Dictionary<string, MethodOutputTerminalInfo> methodOutputTerminals);
    }

    public static class MethodOutputTerminalKeys
    {
        public const string Session = "UDR_Session";
        public const string MethodNodeError = "MethodNodeError";
        public const string MethodReturnedError = "MethodReturnedError";
        public const string PropertyValuePrefix = "UDR_PropertyValue";
        /// <summary>
        /// This key is built from the prefix as a constant, so it reads "UDR_PropertyValue out".
        /// Renaming the prefix changes both keys together.
        /// </summary>
        public const string PropertyValue = PropertyValuePrefix + " out";
        public const string PropertyValueBatchPrefix = "UDR_PropertyValuesVararg_";
    }

    /// <summary>
    /// The preamble and postamble views have the same shape, but each names its own implementation
    /// type.
    /// </summary>
    [MetadataViewImplementation(typeof(UdrPropertyNodePreambleInfoImplementation))]
    public interface IUdrPropertyNodePreambleInfo
    {
        [DefaultValue("")]
        string UdrNamespace { get; }
    }

    [MetadataViewImplementation(typeof(UdrPropertyNodePostambleInfoImplementation))]
    public interface IUdrPropertyNodePostambleInfo
    {
        [DefaultValue("")]
        string UdrNamespace { get; }
    }
}
