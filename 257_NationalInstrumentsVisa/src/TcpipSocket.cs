/*
 * Wraps a VISA TCP/IP socket session. The three constructors funnel into MessageBasedSession, each
 * property reads or writes a native attribute by numeric ID through NativeSession, and the two
 * methods forward to the base class.
 */
namespace NationalInstruments.Visa
{
    public sealed class TcpipSocket : MessageBasedSession, Ivi.Visa.ITcpipSocketSession, Ivi.Visa.IMessageBasedSession, Ivi.Visa.IVisaSession, System.IDisposable
    {
      #region Public
      #region Constructors
      /// <summary>
      /// Defaults to AccessModes.None, an open timeout of 0 and checkResourceType true, so new
      /// TcpipSocket(name) is the same as new TcpipSocket(name, AccessModes.None, 0, true).
      /// </summary>
      public TcpipSocket(string resourceName) 
         : this(resourceName, Ivi.Visa.AccessModes.None, 0, true) { }
      public TcpipSocket(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout) 
         : this(resourceName, accessModes, openTimeout, true) { }
      public TcpipSocket(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout, bool checkResourceType) :
         base(resourceName, accessModes, openTimeout, checkResourceType) { }
      #endregion
      
      #region Public Properties
      public string Address
      {
         get { return NativeSession.GetAttributeString((Ivi.Visa.NativeVisaAttribute) (-1073806955)); }
      }
      
      public string HostName
      {
         get { return this.NativeSession.GetAttributeString((Ivi.Visa.NativeVisaAttribute) (-1073806954)); }
      }
      
      /// <summary>
      /// The setter writes the attribute straight to the native session and nothing is cached here,
      /// so each get reads the current native value.
      /// </summary>
      public bool KeepAlive
      {
         get { return this.NativeSession.GetAttributeBoolean((Ivi.Visa.NativeVisaAttribute) 1073676699); }
         set { this.NativeSession.SetAttributeBoolean((Ivi.Visa.NativeVisaAttribute) 1073676699, value); }
      }
      
      public bool NoDelay
      {
         get { return this.NativeSession.GetAttributeBoolean((Ivi.Visa.NativeVisaAttribute) 1073676698); }
         set { this.NativeSession.SetAttributeBoolean((Ivi.Visa.NativeVisaAttribute) 1073676698, value); }
      }

      public short Port
      {
         get { return this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute)1073676695); }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Calls base explicitly because an unqualified Flush with this signature would resolve to
      /// this method and recurse forever.
      /// </summary>
      public void Flush(Ivi.Visa.IOBuffers buffers, bool discard) { base.Flush(buffers, discard); }
      
      public bool SetBufferSize(Ivi.Visa.IOBuffers buffers, int size) { return base.SetBufferSize(buffers, size); }
      #endregion
      #endregion
    }
}
