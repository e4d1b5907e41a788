using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

using MethodId = NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.MethodId;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Async method message that carries a value update addressed by DCO index; the dedicated
    /// writer reads the index and the ForceUpdate flag from this object.
    /// </summary>
    internal class OpValueUpdate : AbstractAsyncMethodBasedMethodDescription
    {
        /// <summary>
        /// The index for the DCO that corresponds to the data attached ot this update
        /// </summary>
        private readonly DcoIndex _dcoIndex;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dcoIndex">The index of the DCO the update is for</param>
        /// <remarks>
        /// The DCOIndex is used by the locator to place the data in the appropriate location. 
        /// For broadcast events the destination is any instrument that registered the callback. For
        /// the local data updates it should be the instrument that activated the local data.
        /// </remarks>
        public OpValueUpdate(DcoIndex dcoIndex)
            : base(MethodId.OpValueUpdate)
        {
            _dcoIndex = dcoIndex;
            // Updates are not forced by default; callers set ForceUpdate explicitly before the
            // writer is created.
            ForceUpdate = false;
        }

        public DcoIndex DcoIndex
        {
            get { return _dcoIndex; }
        }

        public bool ForceUpdate { get; set; }

        protected override IMessageWriter CreateMessageWriterCore()
        {
            return new OpValueUpdateMethodWriter(this);
        }
    }
}
