using System;

namespace NationalInstruments.Skyline.MessageBus
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MessageAttribute : Attribute
    {
        /// <summary>
        ///     The unique name that should be used to identify this message.  When
        ///     not set a concatenation of the class namespace and class name is used as the message name.
        /// </summary>
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Name { get; set; }
    }
}
