using System;
using System.IO;
using System.Globalization;

using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
   internal struct LogosXTMessage
   {
      /// <summary>
      /// Marker value expected as the first two bytes of every header; MagicValueIsCorrect compares
      /// against it, and DeserializeHeader itself does not reject a mismatch.
      /// </summary>
      public const UInt16 MagicValueCode = 0x4337;  // "C7"
      /// <summary>
      /// Wire size of the header: magic 2 + body length 4 + flags 2 + type 1 + version 1 + source 2
      /// + destination 2 = 14 bytes. _headerLen is not written on the wire, so this must match the
      /// fields SerializeHeader writes.
      /// </summary>
      public const Int32 DefaultHeaderLen = 14;
 
      private UInt16 _magicValue;
      private UInt32 _headerLen;
      private UInt32 _bodyLen;
      private UInt16 _flags;
      private UInt16 _sourceConnectionHandle;
      private UInt16 _destConnectionHandle;
      private Byte _type;
      private Byte _version;
      private MemoryStream _body;
       
   #region Constructors

      /// <summary>
      /// Builds a header for sending. The body length starts at zero, so callers that append a body
      /// must set BodyLen or Body before serializing, or the peer will read the body as the next
      /// header.
      /// </summary>
      internal LogosXTMessage(UInt16 sourceConnectionHandle, UInt16 destConnectionHandle, Byte type, UInt16 flags)
      {
         // Every outgoing message carries the marker, so a receiver can check framing with
         // MagicValueIsCorrect.
         _magicValue = MagicValueCode;
         // Only the fixed 14-byte layout is produced; HeaderLen is never read from the wire.
         _headerLen = DefaultHeaderLen;
         _bodyLen = 0;
         _flags = flags;
         _sourceConnectionHandle = sourceConnectionHandle;
         _destConnectionHandle = destConnectionHandle;
         _type = type;
         _version = 1;  // The version of the current message protocol
         _body = null;
      }
   
      /// <summary>
      /// Reads exactly one header from the stream. A version other than 1 throws before the two
      /// connection handles are read, which leaves the stream 10 bytes into the header.
      /// </summary>
      internal LogosXTMessage(System.IO.BinaryReader stream)
      {
         // A struct constructor must assign every field before calling an instance method, so all
         // fields are zeroed first.
         _magicValue = 0;
         _headerLen = 0;
         _bodyLen = 0;
         _flags = 0;
         _sourceConnectionHandle = 0;
         _destConnectionHandle = 0;
         _type = 0;
         _version = 0;
         _body = null;

         DeserializeHeader(stream);
      }

   #endregion

   #region Serialization

      /// <summary>
      /// Always 14 bytes. Use this to size a receive buffer before a header can be parsed.
      /// </summary>
      public static Int32 SerializationSize()
      {
         return DefaultHeaderLen;
      }

      // serializes the header only
      public void SerializeHeader( BinaryWriter stream )
      {
         // The field order here must match DeserializeHeader exactly. The header is big-endian,
         // while the message bodies written by the processor are little-endian.
         BigEndian.Serialize( _magicValue, stream );
         BigEndian.Serialize( _bodyLen, stream );
         BigEndian.Serialize( _flags, stream );
         BigEndian.Serialize( _type, stream );
         BigEndian.Serialize( _version, stream );
         BigEndian.Serialize( _sourceConnectionHandle, stream );
         BigEndian.Serialize( _destConnectionHandle, stream );
      }

      public void DeserializeHeader(BinaryReader stream)
      {
         // The magic value is stored but not validated here; callers check MagicValueIsCorrect.
         _headerLen = DefaultHeaderLen;
         BigEndian.Deserialize( out _magicValue, stream );
         BigEndian.Deserialize( out _bodyLen, stream );
         BigEndian.Deserialize( out _flags, stream );
         BigEndian.Deserialize( out _type, stream );
         BigEndian.Deserialize( out _version, stream );

         // Check the protocol version of the received message to see if it
         // can be parsed with this version of the socket server.  Future versions
         // of this protocol may define this implementation unable to include
         // new/different message headers or data packets.  To prevent miss-parsing the
         // data included with this protocol, an error is returned if the
         // message version is different from what is defined here.
          
         if (_version != 1)
         {
            // Invariant culture keeps the error text the same on every machine locale.
            String errorMessage = String.Format(CultureInfo.InvariantCulture, "Unsupported Logos XT Message Version: {0}", _version);
            // Tags the IOException with the InvalidMessageVersion code, so callers can tell a
            // version mismatch from other read failures.
            throw ExceptionHelpers.SetLabVIEWErrorCode(new IOException(errorMessage), ErrorCodes.VersionMismatch);
         }

         // Reached only for version 1 messages.
         BigEndian.Deserialize( out _sourceConnectionHandle, stream );
         BigEndian.Deserialize( out _destConnectionHandle, stream );
      }
      
   #endregion

   #region Properties
      
      internal Boolean MagicValueIsCorrect { get { return _magicValue == LogosXTMessage.MagicValueCode; } }
      internal ushort MagicValue { get { return _magicValue; } }
      internal Byte Type { get { return _type; } }

      internal ushort Flags { get { return _flags; } }

      // The lower byte of the LogosXTMessage.Flags
      internal Byte UserFlags { get { return (Byte)_flags; } }

      internal UInt16 SourceConnectionHandle { get { return _sourceConnectionHandle ; } }

      internal UInt16 DestConnectionHandle { get { return _destConnectionHandle; } }

      // Length of the body, not including the header
      internal UInt32 BodyLen { get { return _bodyLen; } set { _bodyLen = value; _body = null; } }
      /// <summary>
      /// An unchecked cast. A length above Int32.MaxValue turns negative.
      /// </summary>
      internal Int32 BodyLenAsInt { get { return (Int32)_bodyLen; } }

      // Length of the header only
      internal UInt32 HeaderLen { get { return _headerLen; } }
      /// <summary>
      /// Always 14 for messages from either constructor.
      /// </summary>
      internal Int32 HeaderLenAsInt { get { return (Int32)_headerLen; } }

      // Total length of the header plus the body
      internal Int32 TotalLenAsInt { get { return this.HeaderLenAsInt + this.BodyLenAsInt; } }

      // if body is null, the body wasn't included in the packet, or
      // it was purposely not passed into the constructor by the user
      internal MemoryStream Body
      {
          get { return _body; }
          set
          {
              // Assigning a stream sets BodyLen from its whole Length, not from its current
              // position. Assigning null sets BodyLen to zero.
              _body = value;
              if (_body != null)
              {
                  _bodyLen = (uint)_body.Length;
              }
              else
              {
                  _bodyLen = 0;
              }
          }
      }
   #endregion
   }
}
