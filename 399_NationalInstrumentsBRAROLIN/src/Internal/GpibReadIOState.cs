/*
 * Extends the asynchronous I/O state with a byte array that stays null until a caller assigns it.
 */
namespace NationalInstruments.BRAROLIN.Internal
{
    internal class GpibReadIOState : GpibAsyncIOState
    {
        byte[] _data;

        public GpibReadIOState()
        {
            _data = null;
        }

        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
