/*
 * Creates, but does not throw, the exceptions for DataSocket setup failures and for
 * empty-collection and bad-format input, so every method returns an Exception for the caller to
 * throw. The DataSocket methods wrap a fixed message in a DataSocketException, adding the inner
 * exception where one is given, and pass it through Trace from ExceptionBuilderBase. The other
 * methods build a message and hand it to the base InvalidOperation or Format helpers.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NationalInstruments.Net;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design
{
    internal class ExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// The private constructor stops instances from being made; every member shown is static.
        /// </summary>
        private ExceptionBuilder()
        {
        }

        public static Exception DataSocketNotInstalled()
        {
            return Trace(new DataSocketException(
                "Cannot create the DataSocket object. Verify that DataSocket is installed."));
        }

        public static Exception DataSocketNotInstalled(Exception innerException)
        {
            return Trace(new DataSocketException(
                "Cannot create the DataSocket object. Verify that DataSocket is installed.", innerException));
        }
        
        public static Exception DataSocketInterfaceRetrievalFailed()
        {
            return Trace(new DataSocketException("Cannot obtain the DataSocket COM interface reference."));
        }

        public static Exception DataSocketServerManagerNotInstalled(COMException innerException)
        {
            return Trace(new DataSocketException(
                "Cannot create the DataSocket Server Manager. Verify that the DataSocket Server Manager is installed.", innerException));
        }

        public static Exception CollectionEmpty(string collectionName)
        {
            // For collectionName "Plots" the message reads "The Plots must contain at least 1 item
            // in the collection."
            return InvalidOperation(string.Format("The {0} must contain at least 1 item in the collection.", collectionName));
        }

        public static Exception InvalidFormatToConvertFrom()
        {
            return Format("The input string is in an invalid format.");
        }

        public static Exception InvalidFormatForDouble()
        {
            return Format("The input string is in an invalid format for System.Double.");
        }

        public static Exception InvalidFormatForDouble(string argumentName)
        {
            return Format(string.Format("{0} is in an invalid format for System.Double.", argumentName));
        }

		 public static Exception InvalidFormatForDouble(string argumentName, Exception innerException)
		{
			return Format(string.Format("{0} is in an invalid format for System.Double.", argumentName), innerException);
		}
    }
}
