/*
 * Shows an IBuffer in the debugger through three properties that read the wrapped buffer on every
 * access. Unit and Traits pass straight through. Items casts the buffer to IEnumerable and hands
 * it, with the buffer's DataType, to CollectionDebugView.GetItems to build the element array.
 */
using System.Collections;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class BufferDebugView
    {
        private readonly IBuffer m_bufferView;

        public BufferDebugView(IBuffer buffer)
        {
            m_bufferView = buffer;
        }

        public Unit Unit
        {
            get
            {
                return m_bufferView.Unit;
            }
        }

        /// <summary>
        /// Collapsed makes the debugger show these members folded until expanded.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
        public TraitSet Traits
        {
            get
            {
                return m_bufferView.Traits;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Collapsed)]
        public System.Array Items
        {
            get
            {
                var buffer = m_bufferView.AssertType<IEnumerable>();
                return CollectionDebugView.GetItems(buffer, m_bufferView.DataType);
            }
        }
    }
}
