using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Creates a string to IP address converter that supports default values.
    /// </summary>
    class StringToIpWithZeroDefaultValue
    {
        /// <summary>
        /// Terminal for user provided connection name.
        /// </summary>
        public Terminal NameTerminal { get; private set; }

        /// <summary>
        /// Terminal for default value given as input.
        /// </summary>
        public Terminal DefaultNameTerminal { get; private set; }

        /// <summary>
        /// Terminal for output IP address.
        /// </summary>
        public Terminal NetAddressTerminal { get; private set; }
        /// <summary>
        /// Factory method to create and configure the nodes necessary.
        /// </summary>
        /// <returns>An instance of StringToIpWithZeroDefaultValue.</returns>
        public static StringToIpWithZeroDefaultValue Create(Diagram diagram)
        {
            // The name is always converted, but the select returns the default UInt32 (zero) when
            // DefaultNameTerminal equals the default string constant. Otherwise it returns the
            // converted address.
            StringToIpWithZeroDefaultValue thisInstance = new StringToIpWithZeroDefaultValue();
            var selectPrimitive = SelectPrimitive.Create(diagram);
            var ipAddressWrapper = StringToIpAddressNode.Create(diagram, false);
            var isEqualPrimitive = IsEqualPrimitive.Create(diagram);
            var defaultValueConstant1 = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.String);
            var defaultValueConstant2 = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt32);
           
            // Wire output of IP address converter to false input of select.
            WiringHelpers.WireTogether(ipAddressWrapper.NetAddressTerminal, selectPrimitive.FTerminal);

            // Y is left unwired for the caller, so both sides are typed explicitly rather than
            // taking their type from a wire.
            isEqualPrimitive.XTerminal.DataType = PFTypes.String;
            isEqualPrimitive.YTerminal.DataType = PFTypes.String;
            
            WiringHelpers.WireTogether(isEqualPrimitive.XTerminal, defaultValueConstant1.OutputTerminal);
            // A true comparison picks T, the zero constant. A false one picks F, the converted
            // address.
            WiringHelpers.WireTogether(isEqualPrimitive.IsXEqualToYTerminal, selectPrimitive.STerminal);
            WiringHelpers.WireTogether(defaultValueConstant2.OutputTerminal, selectPrimitive.TTerminal);

            thisInstance.DefaultNameTerminal = isEqualPrimitive.YTerminal;
            thisInstance.NameTerminal = ipAddressWrapper.NameTerminal;
            thisInstance.NetAddressTerminal = selectPrimitive.SelectTrueOrFalseTerminal;

            return thisInstance;
        }
    }
}
