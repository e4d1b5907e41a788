using System;
using System.Windows;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a
    /// <see cref="Axis{TData}"/>
    /// of the date/time data type.
    /// </summary>
    public class DateTimeAxis : Axis<DateTime>
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="DateTimeAxis"/>
        /// class.
        /// </summary>
        public DateTimeAxis()
        {
        }
    }
}
