using System;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Marks the constructor to be used when creating a service.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceConstructorAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceConstructorAttribute"/> class.
        /// </summary>
        public ServiceConstructorAttribute()
        {
        }
    }
}
