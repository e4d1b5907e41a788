/*
 * Describes a clear-chart-history request for one display object, identified by the DcoIndex given
 * at construction. It hands itself to a ClearChartHistoryOpCodeWriter, which puts the opcode and
 * both indices into the message header.
 */
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ClearChartHistoryOp : IOpCodeBasedMethodDescription
    {
        private DcoIndex _dcoIndex;
        public ClearChartHistoryOp( DcoIndex dcoIndex )
        {
            _dcoIndex = dcoIndex;
        }

        public DcoIndex DcoIndex
        {
            get { return _dcoIndex; }
        }
        /// <summary>
        /// The value is fixed at 0, so the writer always sends zero as the second header value,
        /// whatever DcoIndex holds.
        /// </summary>
        public int DdoIndex
        {
            get { return 0; }
        }

        #region IOpCodeBasedMethodDescription Members

        public OpCode OpCode
        {
            get { return OpCode.ClearChartHistory; }
        }

        public RemoteNativeTargetProtocol.IMessageWriter CreateMessageWriter()
        {
            return new ClearChartHistoryOpCodeWriter( this );
        }

        #endregion
    }
}
