using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Specifies if a metadata event is a compiled event or a generated event.
    /// </summary>
    public interface IEventInfo : IMemberInfo
    {
        /// <summary>
        /// Returns the event attributes of this EventInfo object.
        /// </summary>
        EventAttributes Attributes { get; }

        /// <summary>
        /// Gets the equilavent EventInfo object in the compiled world.
        /// </summary>
        EventInfo CompiledEvent { get; }

        /// <summary>
        /// Returns the datatype for the eventhandler of this EventInfo object.
        /// </summary>
        IDataType EventHandlerType { get; }

        /// <summary>
        /// Checks if this EventInfo object is a compiled event.
        /// </summary>
        bool IsCompiled { get; }

        /// <summary>
        /// Checks if this EventInfo object is a multicast event.
        /// </summary>
        bool IsMulticast { get; }

        /// <summary>
        /// Checks if this EventInfo object is a special name event.
        /// </summary>
        bool IsSpecialName { get; }

        /// <summary>
        /// Returns the method which is called when a event handler is added to this EventInfo object.
        /// </summary>
        /// <returns>
        /// Returns the method which is called when a event handler is added to this EventInfo object.
        /// </returns>
        IMethodInfo GetAddMethod();

        /// <summary>
        /// Returns the method which is called when a event handler is added to this EventInfo object.
        /// </summary>
        /// <param name="nonPublic">If true, the method may return a nonpublic method.</param>
        /// <returns>
        /// Returns the method which is called when a event handler is added to this EventInfo object.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo GetAddMethod(bool nonPublic);

        /// <summary>
        /// Returns the method which is called to raise the event
        /// </summary>
        /// <returns>
        /// Returns the method which is called to raise the event
        /// </returns>
        IMethodInfo GetRaiseMethod();

        /// <summary>
        /// Returns the method which is called to raise the event
        /// </summary>
        /// <param name="nonPublic">If true, the method may return a nonpublic method.</param>
        /// <returns>
        /// Returns the method which is called to raise the event
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo GetRaiseMethod(bool nonPublic);

        /// <summary>
        /// Returns the method which is called when an event handler is removed from this EventInfo object.
        /// </summary>
        /// <returns>
        /// Returns the method which is called when an event handler is removed from this EventInfo object.
        /// </returns>
        IMethodInfo GetRemoveMethod();

        /// <summary>
        /// Returns the method which is called when an event handler is removed from this EventInfo object.
        /// </summary>
        /// <param name="nonPublic">If true, the method may return a nonpublic method.</param>
        /// <returns>
        /// Returns the method which is called when an event handler is removed from this EventInfo object.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonPublic", Justification = "TODO")]
        IMethodInfo GetRemoveMethod(bool nonPublic);
    }
}
