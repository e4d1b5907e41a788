namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>Defines the basic functionality provided by a method description,
    /// which can be transmitted as a request and represents a specific method
    /// invocation.</summary>
    public interface IMethodDescription
    {
        /// <summary>
        /// Creates a new message writer for the method implementing this interface.
        /// </summary>
        IMessageWriter CreateMessageWriter();
    }
}
