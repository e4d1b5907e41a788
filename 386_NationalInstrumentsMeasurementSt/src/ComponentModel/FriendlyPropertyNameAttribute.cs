using System;

namespace NationalInstruments.MeasurementStudio.ComponentModel
{
    /// <summary>
    /// Specifies the name that the property grid shows for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FriendlyPropertyNameAttribute : Attribute
    {
        private string _name;

        public FriendlyPropertyNameAttribute(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Gets or sets the name to show.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
