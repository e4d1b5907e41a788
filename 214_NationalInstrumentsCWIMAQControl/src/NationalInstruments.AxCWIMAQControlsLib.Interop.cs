/*
 * Turns the callbacks of the COM event interface _DCWIMAQEvents into calls on an AxCWIMAQ control,
 * with one small argument class per event. When the COM side invokes a callback,
 * AxCWIMAQEventMulticaster packs the parameters into the matching argument object and passes it to
 * the parent's Raise method, with the parent as sender. For callbacks with ref parameters, it
 * reads the argument object back after the Raise call, so a handler's change reaches the COM
 * caller.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    ///Input interface _DCWIMAQEvents 
    ///</summary>
    public class _DCWIMAQEvents_SignalOccurrenceEvent
    {
        
        public int signal;
        
        public int signalLineNumber;
        
        /// <summary>
        ///User Type: VARIANT* 
        ///</summary>
        public object userData;
        
        /// <summary>
        /// statusCode, contextID and contextDescription also appear on the warning and error
        /// events; here they report status alongside a signal occurrence.
        /// </summary>
        public int statusCode;
        
        public int contextID;
        
        public string contextDescription;
        
        /// <summary>
        ///Constructor for _DCWIMAQEvents_SignalOccurrenceEvent 
        ///</summary>
        public _DCWIMAQEvents_SignalOccurrenceEvent(int signal, int signalLineNumber, object userData, int statusCode, int contextID, string contextDescription)
        {
            this.signal = signal;
            this.signalLineNumber = signalLineNumber;
            this.userData = userData;
            this.statusCode = statusCode;
            this.contextID = contextID;
            this.contextDescription = contextDescription;
        }
    }
    
    /// <summary>
    ///Input interface _DCWIMAQEvents 
    ///</summary>
    public class _DCWIMAQEvents_IMAQWarningEvent
    {
        
        public int statusCode;
        
        public int contextID;
        
        public string contextDescription;
        
        /// <summary>
        ///Constructor for _DCWIMAQEvents_IMAQWarningEvent 
        ///</summary>
        public _DCWIMAQEvents_IMAQWarningEvent(int statusCode, int contextID, string contextDescription)
        {
            this.statusCode = statusCode;
            this.contextID = contextID;
            this.contextDescription = contextDescription;
        }
    }
    
    /// <summary>
    ///Input interface _DCWIMAQEvents 
    ///</summary>
    public class _DCWIMAQEvents_IMAQErrorEvent
    {
        
        public int statusCode;
        
        public int contextID;
        
        public string contextDescription;
        
        /// <summary>
        ///Constructor for _DCWIMAQEvents_IMAQErrorEvent 
        ///</summary>
        public _DCWIMAQEvents_IMAQErrorEvent(int statusCode, int contextID, string contextDescription)
        {
            this.statusCode = statusCode;
            this.contextID = contextID;
            this.contextDescription = contextDescription;
        }
    }
    
    /// <summary>
    ///Input interface _DCWIMAQEvents 
    ///</summary>
    public class _DCWIMAQEvents_AcquiredImageEvent
    {
        
        /// <summary>
        ///User Type: IMAQ_ImageIndex* 
        ///</summary>
        public object imageIndex;
        
        /// <summary>
        ///Constructor for _DCWIMAQEvents_AcquiredImageEvent 
        ///</summary>
        public _DCWIMAQEvents_AcquiredImageEvent(object imageIndex)
        {
            // A handler may replace imageIndex; AcquiredImage copies the new value back to its ref
            // parameter after the Raise call returns.
            this.imageIndex = imageIndex;
        }
    }
    
    /// <summary>
    ///Delegates to events on the COM server.
    ///</summary>
    public class AxCWIMAQEventMulticaster : _DCWIMAQEvents 
    {
        
        /// <summary>
        /// The control that receives every forwarded event; it is set once by the constructor and
        /// is also passed as the sender of each event.
        /// </summary>
        private AxCWIMAQ parent;
        
        public AxCWIMAQEventMulticaster(AxCWIMAQ parent)
        {
            this.parent = parent;
        }
        
        public virtual void SignalOccurrence(int signal, int signalLineNumber, ref object userData, int statusCode, int contextID, string contextDescription)
        {
            // The argument object takes a copy of each parameter, so the fields it exposes are
            // what a handler can read or change.
            _DCWIMAQEvents_SignalOccurrenceEvent e = new _DCWIMAQEvents_SignalOccurrenceEvent(signal, signalLineNumber, userData, statusCode, contextID, contextDescription);
            parent.RaiseOnSignalOccurrence(parent, e);
            // Only userData is written back to the caller. Changes a handler makes to signal,
            // statusCode or the other fields stay on the argument object and are discarded.
            userData = e.userData;
        }
        
        public virtual void IMAQWarning(int statusCode, int contextID, string contextDescription)
        {
            _DCWIMAQEvents_IMAQWarningEvent e = new _DCWIMAQEvents_IMAQWarningEvent(statusCode, contextID, contextDescription);
            // Warnings and errors carry no ref parameters, so nothing is read back from the
            // argument object after the Raise call.
            parent.RaiseOnIMAQWarning(parent, e);
        }
        
        public virtual void IMAQError(int statusCode, int contextID, string contextDescription)
        {
            _DCWIMAQEvents_IMAQErrorEvent e = new _DCWIMAQEvents_IMAQErrorEvent(statusCode, contextID, contextDescription);
            parent.RaiseOnIMAQError(parent, e);
        }
        
        public virtual void AcquiredImage(ref object imageIndex)
        {
            _DCWIMAQEvents_AcquiredImageEvent e = new _DCWIMAQEvents_AcquiredImageEvent(imageIndex);
            parent.RaiseOnAcquiredImage(parent, e);
            // Without this copy, a handler that set e.imageIndex would not change the caller's
            // value, because the argument object holds its own copy of the reference.
            imageIndex = e.imageIndex;
        }
    }
}
