// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): raw message I/O, synchronous
// and asynchronous, as NationalInstruments.Visa's message-based sessions provide it.
using System;

namespace Ivi.Visa
{
    public delegate void VisaAsyncCallback(IVisaAsyncResult result);

    public interface IVisaAsyncResult : IAsyncResult
    {
        byte[] Buffer { get; }
        long Count { get; }
        long Index { get; }
        bool IsAborted { get; }
    }

    public interface IMessageBasedRawIO
    {
        void AbortAsyncOperation(IVisaAsyncResult result);

        IVisaAsyncResult BeginRead(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginRead(byte[] buffer, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginRead(byte[] buffer, long index, long count, object state);
        IVisaAsyncResult BeginRead(byte[] buffer, long index, long count);
        IVisaAsyncResult BeginRead(byte[] buffer, object state);
        IVisaAsyncResult BeginRead(byte[] buffer);
        IVisaAsyncResult BeginRead(int count, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginRead(int count, object state);
        IVisaAsyncResult BeginRead(int count);

        IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginWrite(byte[] buffer, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count, object state);
        IVisaAsyncResult BeginWrite(byte[] buffer, long index, long count);
        IVisaAsyncResult BeginWrite(byte[] buffer, object state);
        IVisaAsyncResult BeginWrite(byte[] buffer);
        IVisaAsyncResult BeginWrite(string buffer, VisaAsyncCallback callback, object state);
        IVisaAsyncResult BeginWrite(string buffer, object state);
        IVisaAsyncResult BeginWrite(string buffer);

        long EndRead(IVisaAsyncResult result);
        string EndReadString(IVisaAsyncResult result);
        long EndWrite(IVisaAsyncResult result);

        unsafe void Read(byte* buffer, long index, long count, out long actualCount, out ReadStatus readStatus);
        void Read(byte[] buffer, long index, long count, out long actualCount, out ReadStatus readStatus);
        byte[] Read(long count, out ReadStatus readStatus);
        byte[] Read(long count);
        byte[] Read();
        string ReadString(long count, out ReadStatus readStatus);
        string ReadString(long count);
        string ReadString();

        void Write(string buffer, long index, long count);
        void Write(string buffer);
        unsafe void Write(byte* buffer, long index, long count);
        void Write(byte[] buffer, long index, long count);
        void Write(byte[] buffer);
    }
}
