using System;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    [TypeConverter(typeof(DataTemplateContextConverter))]
    public class DataTemplateProxyContext : IEquatable<DataTemplateProxyContext>
    {
        private Guid _value;

        public DataTemplateProxyContext()
        {
            _value = Guid.NewGuid();
        }

        public DataTemplateProxyContext(Guid value)
        {
            _value = value;
        }

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(DataTemplateProxyContext other)
        {
            if (other == null)
            {
                return false;
            }
            // Two contexts are equal when their Guids match, so a context read back from XAML
            // matches the live one.
            return this._value == other._value;
        }

        /// <summary>Indicates whether this instance and a specified object are equal.</summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// true if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            DataTemplateProxyContext other = obj as DataTemplateProxyContext;
            return other != null && this.Equals(other);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Hash from the Guid agrees with Equals, as the static dictionary lookup needs.
            return _value.GetHashCode();
        }

        public override string ToString()
        {
            // The Guid's default string form, which the converter parses back.
            return _value.ToString();
        }
    }   
}
