using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This converter is for converting from a CDAQChassisList from the model to a list of 
    /// ports that can be used to show in the combo boxes.
    /// </summary>
    public class FilterComboBoxConverter : OneWayValueConverter
    {
        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The value to be passed to the binding target.</returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a ChassisList yields an empty list rather than null, so a bound
            // combo box shows no items instead of failing.
            if (value == null || !(value is ChassisList))
            {
                return new List<ComboBoxPort>();
            }

            ChassisList list = (ChassisList)value;
            PortDirection direction;
            // The converter parameter names the direction. If it is missing or does not parse,
            // direction keeps the enum's default value. Every value other than Output lists input
            // ports.
            Enum.TryParse(parameter as string, out direction);

            List<ComboBoxPort> ports = new List<ComboBoxPort>();
           
            // Ports from every module of every chassis are flattened into one list in chassis and
            // module order. Duplicate names are kept.
            foreach (Chassis chassis in list)
            {
                foreach (Module module in chassis.Modules)
                {
                    List<string> startingPorts = new List<string>();

                    if (direction == PortDirection.Output)
                    {
                        startingPorts = module.OutputPorts;
                    }
                    else
                    {
                        startingPorts = module.InputPorts;
                    }

                    foreach (string portName in startingPorts)
                    {
                        // Each entry carries its module's presence so the item template can flag
                        // ports on modules that are not there.
                        ports.Add(new ComboBoxPort { Name = portName, Presence = module.Presence });
                    }
                }        
            }

            return ports;
        }
    }   // End of class
}   // End of namespace
