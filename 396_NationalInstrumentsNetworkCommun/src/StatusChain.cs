using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// This class encapsulates return status from DSC API functions.
    /// </summary>
    public class StatusChain : ISerializable
    {
        /// <summary>
        /// A new StatusChain starts with this code. Merge treats it as "not yet set", so any other
        /// status replaces it.
        /// </summary>
        const int UnknownError = unchecked((int)0x80004005);

        int _status;
        string _message;

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> class.
        /// </summary>
        public StatusChain() : this(UnknownError, string.Empty) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> class.
        /// </summary>
        public StatusChain(int error) : this(error, string.Empty) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> class.
        /// </summary>
        /// <param name="error">The error code to store.</param>
        /// <param name="message">The error message to store.</param>
        public StatusChain(int error, string message)
        {
            // Set rejects a null message, so _message is never null after construction.
            Set(error, message);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> class.
        /// </summary>
        /// <param name="exception">The exception to convert to a status chain.</param>
        public StatusChain(Exception exception)
        {
            Set(exception);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> class.
        /// </summary>
        /// <param name="that">The <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> to copy.</param>
        public StatusChain(StatusChain that)
            : this(that._status, that._message)
        {
        }

        /// <summary>
        /// Merges the two status chains together. The result of the merge is the 
        /// "worst" status chain.
        /// </summary>
        /// <param name="newStatus">The <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> to merge in.</param>
        public void Merge(StatusChain newStatus)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(newStatus, "newStatus");

            // Equal codes are left alone, so the existing message is kept when both sides report
            // the same status.
            if (newStatus._status != _status)
            {
                // The order of precedence is: the unset state loses to anything; an incoming error
                // replaces anything; an incoming warning replaces only success or another warning.
                // Success never overwrites an error or a warning unless the current status is
                // still the unset one.
                if (UnknownError == _status)
                    // The unitialized state will always lose.
                    Set(newStatus._status, newStatus._message);
                else if (newStatus.IsError)
                    Set(newStatus._status, newStatus._message);
                else if (!IsError && newStatus.IsWarning)
                    Set(newStatus._status, newStatus._message);
            }
        }

        /// <summary>Gets the status.</summary>
        public int Status
        {
            get { return _status; }
        }

        /// <summary>Gets the message.</summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Returns true if the stored error code represents an error.
        /// </summary>
        public bool IsError
        {
            // A status is an error when its sign bit is set, meaning any negative int. For
            // example, -1 is an error and 5 is a warning.
            get { return (0 != (_status & 0x80000000L)); }
        }

        /// <summary>
        /// Returns true if the stored error code represents a success or warning.
        /// </summary>
        public bool IsSuccess
        {
            get { return !IsError; }
        }

        /// <summary>
        /// Returns true if the error code represents a warning.
        /// </summary>
        public bool IsWarning
        {
            // Warnings are non-zero, non-negative codes. Zero is plain success, which counts as
            // IsSuccess but not as IsWarning.
            get { return ((_status != 0) && !IsError); }
        }

        /// <summary>
        /// Set the status and clear the message.
        /// </summary>
        ///
        /// <param name="error">A <see cref="System.Int32"/> error value.</param>
        public void Set(int error)
        {
            Set(error, string.Empty);
        }

        /// <summary>
        /// Set the status with an associated message.
        /// </summary>
        ///
        /// <param name="error">A <see cref="System.Int32"/> error value.</param>
        /// <param name="message">The message.</param>
        public void Set(int error, string message)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(message, "message");

            _status = error;
            _message = message;
        }

        /// <summary>
        /// Set the status with an exception.
        /// </summary>
        ///
        /// <param name="exception">The exception.</param>
        public void Set(Exception exception)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(exception, "exception");

            // The message is the full exception text from ToString, including the stack trace.
            Set(ExceptionHelpers.GetLabVIEWErrorCode(exception), exception.ToString());
        }

        /// <summary>
        /// Set the status with another status.
        /// </summary>
        ///
        /// <param name="status">A <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> to set from</param>
        public void Set(StatusChain status)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(status, "status");

            Set(status.Status, status.Message);
        }

        /// <summary>
        /// Sets or clears the status.
        /// </summary>
        ///
        /// <param name="error">A <see cref="System.Int32"/> error value.</param>
        public void SetOrClear(int error)
        {
            // A zero code goes through Clear, which gives the same result as Set(0).
            if (0 != error)
                Set(error);
            else
                Clear();
        }

        /// <summary>
        /// Set the status to unknown error.
        /// </summary>
        public void Reset()
        {
            Set(UnknownError);
        }

        /// <summary>
        /// Clear the status to success.
        /// </summary>
        public void Clear()
        {
            _status = 0;
            _message = string.Empty;
        }

        /// <summary>
        /// Clears the status unless it is success or the unknown error.
        /// </summary>
        public void ClearIfNotSet()
        {
            // Only set warnings or errors are cleared. Success and the unset state stay as they
            // are.
            if ((0 != _status && UnknownError != _status))
                Clear();
        }

        /// <summary>
        /// The serialization size of the class.
        /// </summary>
        public int SerializationSize
        {
            // The size covers the 4-byte status, the UTF-8 message with its 4-byte prefix, and the
            // 4-byte block count that Serialize always writes. For example, the message "ab" gives
            // 4 + 6 + 4 = 14.
            get { return LittleEndian.SerializationSize(_status) + LittleEndian.SerializationSize(_message) + LittleEndian.SerializationSize(0u); }
        }

        /// <summary>
        /// Serializes to the provided stream.
        /// </summary>
        ///
        /// <param name="stream">Target <see cref="System.IO.BinaryWriter"/> stream.</param>
        public void Serialize(BinaryWriter stream)
        {
            LittleEndian.Serialize(_status, stream);
            LittleEndian.Serialize(_message, stream);

            // The block count is always written as zero, so the stream never contains any block
            // records.
            uint localBlockCount = 0;
            LittleEndian.Serialize(localBlockCount, stream);
        }

        /// <summary>
        /// Deserializes from the provided stream.
        /// </summary>
        ///
        /// <param name="stream">Target <see cref="System.IO.BinaryReader"/> stream.</param>
        public void Deserialize(BinaryReader stream)
        {
            LittleEndian.Deserialize(out _status, stream);
            LittleEndian.Deserialize(out _message, stream);

            uint blocksCount;
            LittleEndian.Deserialize(out blocksCount, stream);

            // Each block is read only to move the stream past it. The code and text are discarded,
            // so a round trip does not keep them.
            for (uint i = 0; i < blocksCount; i++)
            {
                int localBlockCode;
                LittleEndian.Deserialize(out localBlockCode, stream);

                string localBlockString;
                LittleEndian.Deserialize(out localBlockString, stream);
            }        
        }

        /// <summary>
        /// Converts this <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> to its
        /// equivalent string representation.
        /// </summary>
        ///
        /// <returns>A string representation of value of the current <see cref="NationalInstruments.NetworkCommunication.LogosXT.DSC.StatusChain"/> object.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The status is shown as eight hex digits, so negative codes appear in
            // two's-complement form, for example -1 as 0xFFFFFFFF.
            builder.AppendFormat(CultureInfo.InvariantCulture, "{{status_=0x{0:X8}, message_={1}}}", _status, _message);
            return builder.ToString();
        }
    }
}
