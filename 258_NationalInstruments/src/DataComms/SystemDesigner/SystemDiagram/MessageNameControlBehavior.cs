using System;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Implementation for a named IO Usage behavior for a MessageConstant.
    /// </summary>
    internal class MessageNameControlBehavior : DataCommsNameControlBehaviorBase
    {
        /// <summary>
        /// The message icon is used for both the constant and the control.
        /// </summary>
        public MessageNameControlBehavior(string className, DataCommsNameControlProvider provider)
            : base(className, MessageControlIconPath, provider)
        {
        }


        /// <summary>
        /// Gets the data type with any filters that should be configured for a give named IO constant applied to this type.
        /// Name Control for Tag Constants and endpoints do not use the nametype primitive, so GetDataTypeWithIONameConstantFilters
        /// should never be called for these behaviors.
        /// </summary>
        public override ValriTor GetDataTypeWithIONameConstantFilters(ValriTor initialType, InstanceDataDictionary instanceData)
        {
            // Message constants do not use the name type primitive, so any call is treated as an
            // error. The message names the type, formatted with the invariant culture.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The NameControlProvider cannot handle the given data type: {0}", initialType));
        }
    }
}
