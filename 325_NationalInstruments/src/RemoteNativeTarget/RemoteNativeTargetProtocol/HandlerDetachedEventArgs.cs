namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Args used when handler has detached
    /// </summary>
    internal class HandlerDetachedEventArgs
    {
    }
}
