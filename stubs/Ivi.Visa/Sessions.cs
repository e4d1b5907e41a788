// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the session interfaces that
// NationalInstruments.Visa implements, with the members it calls through them.
using System;

namespace Ivi.Visa
{
    /// <summary>
    /// This is empty in this stub. The Ivi.Visa interface declares the members every session
    /// shares, such as ResourceName and TimeoutMilliseconds.
    /// </summary>
    public interface IVisaSession : IDisposable
    {
    }

    /// <summary>
    /// This is empty in this stub. The Ivi.Visa resource manager declares Find, Parse and Open.
    /// </summary>
    public interface IResourceManager : IDisposable
    {
    }

    /// <summary>Attribute and event access on the native session handle.</summary>
    public interface INativeVisaSession : IVisaSession
    {
        int Handle { get; }

        void DisableEvent(int eventType);
        void DiscardEvents(int eventType);
        void EnableEvent(int eventType);

        bool GetAttributeBoolean(int attribute);
        bool GetAttributeBoolean(NativeVisaAttribute attribute);
        byte GetAttributeByte(int attribute);
        byte GetAttributeByte(NativeVisaAttribute attribute);
        short GetAttributeInt16(int attribute);
        short GetAttributeInt16(NativeVisaAttribute attribute);
        int GetAttributeInt32(int attribute);
        int GetAttributeInt32(NativeVisaAttribute attribute);
        long GetAttributeInt64(int attribute);
        long GetAttributeInt64(NativeVisaAttribute attribute);
        string GetAttributeString(int attribute);
        string GetAttributeString(NativeVisaAttribute attribute);

        void SetAttributeBoolean(int attribute, bool value);
        void SetAttributeBoolean(NativeVisaAttribute attribute, bool value);
        void SetAttributeByte(int attribute, byte value);
        void SetAttributeByte(NativeVisaAttribute attribute, byte value);
        void SetAttributeInt16(int attribute, short value);
        void SetAttributeInt16(NativeVisaAttribute attribute, short value);
        void SetAttributeInt32(int attribute, int value);
        void SetAttributeInt32(NativeVisaAttribute attribute, int value);
        void SetAttributeInt64(int attribute, long value);
        void SetAttributeInt64(NativeVisaAttribute attribute, long value);
        void SetAttributeString(int attribute, string value);
        void SetAttributeString(NativeVisaAttribute attribute, string value);

        INativeVisaEventArgs WaitOnEvent(int eventType, TimeSpan timeout, out EventQueueStatus status);
        INativeVisaEventArgs WaitOnEvent(int eventType, int timeoutMilliseconds, out EventQueueStatus status);
        INativeVisaEventArgs WaitOnEvent(int eventType, TimeSpan timeout);
        INativeVisaEventArgs WaitOnEvent(int eventType, int timeoutMilliseconds);
        INativeVisaEventArgs WaitOnEvent(int eventType, out EventQueueStatus status);
        INativeVisaEventArgs WaitOnEvent(int eventType);
    }

    /// <summary>
    /// Only RawIO is declared here. The Ivi.Visa interface also declares FormattedIO,
    /// TerminationCharacter and ReadStatusByte, among other message-based members.
    /// </summary>
    public interface IMessageBasedSession : IVisaSession
    {
        IMessageBasedRawIO RawIO { get; }
    }

    public interface IRegisterBasedSession : IVisaSession
    {
    }

    /// <summary>A mapped region of a register-based session's address space.</summary>
    public interface IMemoryMap : IDisposable
    {
        byte Peek8(long offset);
        short Peek16(long offset);
        int Peek32(long offset);
        long Peek64(long offset);
        void Poke8(long offset, byte value);
        void Poke16(long offset, short value);
        void Poke32(long offset, int value);
        void Poke64(long offset, long value);
    }

    public interface ISerialSession : IMessageBasedSession
    {
    }

    public interface ITcpipSession : IMessageBasedSession
    {
    }

    public interface ITcpipSocketSession : IMessageBasedSession
    {
    }

    public interface IUsbSession : IMessageBasedSession
    {
    }

    public interface IPxiSession : IRegisterBasedSession
    {
    }

    public interface IPxiMemorySession : IRegisterBasedSession
    {
    }

    public interface IVxiMemorySession : IRegisterBasedSession
    {
    }

    public interface IVxiSession : IMessageBasedSession, IRegisterBasedSession
    {
    }

    public interface IVxiBackplaneSession : IVisaSession
    {
    }
}
