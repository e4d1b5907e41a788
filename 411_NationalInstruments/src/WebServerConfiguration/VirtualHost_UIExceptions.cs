using System;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Custom exception for invalid port.
    /// </summary>
    public class VirtualHostPortOutOfRangeException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualHostPortOutOfRangeException class.
        /// </summary>
        public VirtualHostPortOutOfRangeException() : base() { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostPortOutOfRangeException class with a specified error message.
        /// </summary>
        /// <param name="message"></param>
        public VirtualHostPortOutOfRangeException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostPortOutOfRangeException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public VirtualHostPortOutOfRangeException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Custom exception for conflicting port.
    /// </summary>
    public class VirtualHostPortAlreadyInUseException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualHostPortAlreadyInUseException class.
        /// </summary>
        public VirtualHostPortAlreadyInUseException() : base() { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostPortAlreadyInUseException class with a specified error message.
        /// </summary>
        /// <param name="message"></param>
        public VirtualHostPortAlreadyInUseException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostPortAlreadyInUseException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public VirtualHostPortAlreadyInUseException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Custom exception for name already exists.
    /// </summary>
    public class VirtualHostNameAlreadyExistsException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualHostNameAlreadyExistsException class.
        /// </summary>
        public VirtualHostNameAlreadyExistsException() : base() { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostNameAlreadyExistsException class with a specified error message.
        /// </summary>
        /// <param name="message"></param>
        public VirtualHostNameAlreadyExistsException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostNameAlreadyExistsException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public VirtualHostNameAlreadyExistsException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Custom exception for invalid IP address format.
    /// </summary>
    public class VirtualHostInvalidIpFormatException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpFormatException class.
        /// </summary>
        public VirtualHostInvalidIpFormatException() : base() { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpFormatException class with a specified error message.
        /// </summary>
        /// <param name="message"></param>
        public VirtualHostInvalidIpFormatException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpFormatException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public VirtualHostInvalidIpFormatException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Custom exception for invalid IP address family.
    /// </summary>
    public class VirtualHostInvalidIpAddressFamilyException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpAddressFamilyException class.
        /// </summary>
        public VirtualHostInvalidIpAddressFamilyException() : base() { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpAddressFamilyException class with a specified error message.
        /// </summary>
        /// <param name="message"></param>
        public VirtualHostInvalidIpAddressFamilyException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the VirtualHostInvalidIpAddressFamilyException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public VirtualHostInvalidIpAddressFamilyException(string message, Exception innerException) : base(message, innerException) { }
    }
}
