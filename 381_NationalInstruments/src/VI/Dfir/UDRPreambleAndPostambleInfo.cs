using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using System.ComponentModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Interface that defines a UDR property for user defined resouce.
    /// </summary>
    public interface IUdrProperty
    {
        /// <summary>
        /// Name of the property.
        /// </summary>
        string PropertyId { get; }

        /// <summary>
        /// ValriTor of the property.
        /// </summary>
        ValriTor ValriTor { get; }
    }

    /// <summary>
    /// Keys for the <see cref="Terminal"/> of the <see cref="MethodOutputTerminalInfo"/> of the UDR Preamble/Posstamble node
    /// </summary>
    public static class MethodOutputTerminalKeys
    {
        /// <summary>
        /// Session to be used in the conditional disable structure under the property node
        /// </summary>
        public const string Session =  "UDR_Session";

        /// <summary>
        /// Key for index of the conditional disable structure in the UDR Preamble/Postamble node
        /// </summary>
        public const string MethodNodeError = "MethodNodeError";

        /// <summary>
        /// Error cluster coming out of the method node
        /// </summary>
        public const string MethodReturnedError = "MethodReturnedError";

        /// <summary>
        /// Unit value to be used in property node for getting error cluster
        /// </summary>
        public const string PropertyValuePrefix = "UDR_PropertyValue";

        /// <summary>
        /// Value of the property node inside preamble / posstamble property node
        /// </summary>
        public const string PropertyValue = "UDR_PropertyValue out";

        /// <summary>
        /// Value for the batch UDR calls
        /// </summary>
        public const string PropertyValueBatchPrefix = "UDR_PropertyValuesVararg_";
    }

    /// <summary>
    /// Interface defines methods required by the UDR declaration to build a preamble structure.
    /// </summary>
    public interface IUdrPropertyNodePreamble
    {
        /// <summary>
        /// Decompose method for Preamble to extract the parameters and creates relevent DFIR node structure
        /// </summary>
        /// <param name="udrClass">generated class which contains properties for Preamble/ Postamble node</param>
        /// <param name="properties">method properties defined in VIA file</param>
        /// <param name="methodType">method node inside Preamble / Postamble</param>
        /// <param name="methodName">name of the method node</param>
        /// <param name="methodInputTerminals">input terminals present to method node</param>
        void Decompose(ValriTor udrClass, IEnumerable<IUdrProperty> properties, ValriTor methodType, ExtendedQualifiedName methodName,
            Dictionary<string, Terminal> methodInputTerminals);
    }

    /// <summary>
    /// Interface defines methods required by the UDR declaration to build a postamble structure.
    /// </summary>
    public interface IUdrPropertyNodePostamble
    {
        /// <summary>
        /// Decompose method for Postamble to extract the parameters and creates relevent DFIR node structure
        /// </summary>
        /// <param name="udrClass">generated class which contains properties for Preamble/ Postamble node</param>
        /// <param name="properties">method properties defined in VIA file</param>
        /// <param name="methodType">method node inside Preamble / Postamble</param>
        /// <param name="methodName">name of the method node</param>
        /// <param name="methodOutputTerminals">info of method output terminals to be used while creating structure</param>
        void Decompose(ValriTor udrClass, IEnumerable<IUdrProperty> properties, ValriTor methodType, ExtendedQualifiedName methodName,
            Dictionary<string, MethodOutputTerminalInfo> methodOutputTerminals);
    }

    /// <summary>
    /// Interface that defines methods that the UDR preamble run time needs in order to create run-time-only Preamble structure.
    /// </summary>
    public interface IUdrPropertyNodePreambleInfo
    {
        /// <summary>
        /// namespace string to be used while creating Preamble structure
        /// </summary>
        [DefaultValue("")]
        string UdrNamespace { get; }
    }

    /// <summary>
    /// Interface that defines methods that the UDR postamble run time needs in order to create run-time-only Postamble structure.
    /// </summary>
    public interface IUdrPropertyNodePostambleInfo
    {
        /// <summary>
        /// namespace string to use while creating Postamble structure.
        /// </summary>
        [DefaultValue("")]
        string UdrNamespace { get; }
    }
}
