using System;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Exception produced by SystemAPI
    /// </summary>
    public class SysApiException : Exception
    {

        /// <summary>
        /// Not implemented
        /// </summary>
        public const int E_SYSAPI_NOTIMPL = unchecked((int)0x80004001);
        /// <summary>
        /// Invalid pointer (one of the arguments is invalid). Reserved for System API .NET native interop.
        /// </summary>
        public const int E_SYSAPI_POINTER = unchecked((int)0x80004003);
        /// <summary>
        /// Failed to talk to the local System API service, through the native interop.
        /// </summary>
        public const int E_SYSAPI_FAIL = unchecked((int)0x80004005);

        /// <summary>
        /// SysAPI operation timed out.
        /// </summary>
        public const int E_SYSAPI_TIMEOUT = unchecked((int)0x80040420);
        /// <summary>
        /// There is a type mismatch. 
        /// 
        /// This occurs when:
        /// 
        /// - You are attempting to set or reset a property type after its original definition. (e.g., creating an 
        ///   integer attribute and accessing it as a text attribute)  -- SysProperty
        ///   
        /// - You are attempting to perform a standard attribute query method (GetAttribute, GetAttributePointer, 
        ///   GetAttributes)on an extensible property. -- <see cref="SystemItem.GetProperty(string, SysProperty)"/> and 
        ///   other methods
        ///   
        /// - You are attempting to perform an extensible property-specific method (GetUserAttribute, 
        /// GetUserAttributePointer, GetUserAttributes) on a standard attribute--<see cref="SysProperty.AttributeID"/>
        ///   
        /// - You are reading, writing, or subscribing using a data type incompatible with the property stored.  -- Not using SysApiProperty
        /// </summary>
        public const int E_SYSAPI_PROP_MISMATCH = unchecked((int)0x80040370);

        /// <summary>
        /// The specified attribute ID or extensible property ID could not be found.
        /// 
        /// This status code may also be returned if you are trying to access a value that is not available in the 
        /// current hardware configuration or a value whose status is unknown.
        /// </summary>
        public const int E_SYSAPI_PROP_NOT_EXIST = unchecked((int)0x80040371);

        /// <summary>
        /// The item name, or the extension, or the property name passed as a URI is malformed (e.g. “System”).
        /// </summary>
        public const int E_SYSAPI_URI_ILLEGAL_SYNTAX = unchecked((int)0x80040372);

        /// <summary>
        /// This code has no summary of its own. Its value lies between URI_ILLEGAL_SYNTAX and
        /// URI_EXPERT_NOT_EXIST and is raised through FromHResult like the others.
        /// </summary>
        public const int E_SYSAPI_URI_TARGET_NOT_EXIST = unchecked((int)0x80040373);

        /// <summary>
        /// The extension called with this driver name is not currently installed.
        /// </summary>
        public const int E_SYSAPI_URI_EXPERT_NOT_EXIST = unchecked((int)0x80040374);

        /// <summary>
        /// There is no item with this name.
        /// 
        /// SystemItem – GetItem(…) – path name, GetItem(…) hardware name, GetAttributeNode(…)
        /// </summary>
        public const int E_SYSAPI_ITEM_NOT_EXIST = unchecked((int)0x80040375);

        /// <summary>
        /// An invalid mode is supplied when setting or accessing an extensible property.
        /// </summary>
        public const int E_SYSAPI_INV_MODE = unchecked((int)0x80040376);

        /// <summary>
        /// This status code is returned if an enumeration operation is attempted while a refresh operation is in progress.
        /// </summary>
        public const int E_SYSAPI_REFRESH_PENDING = unchecked((int)0x80040377);

        /// <summary>
        /// Installation is corrupt or your system does not meet the minimum software requirements.
        /// </summary>
        public const int E_SYSAPI_NOT_INSTALLED = unchecked((int)0x80040378);

        /// <summary>
        /// It is not possible to subscribe more than once to the same property.
        /// </summary>
        public const int E_SYSAPI_CALLBACK_INSTALLED = unchecked((int)0x80040379);

        /// <summary>
        /// An illegal item name is used when attempting to set its state to READY. 
        /// 
        /// You can only set the state of an item to READY only when it has a valid hardware name or user alias.
        /// </summary>
        public const int E_SYSAPI_NAME_SYNTAX = unchecked((int)0x8004037A);

        /// <summary>
        /// The user alias is already used on another item.
        /// </summary>
        public const int E_SYSAPI_NAME_COLLISION = unchecked((int)0x8004037B);

        /// <summary>
        /// This error is returned when an operation that requires authentication cannot finish without it. The 
        /// authentication information is typically obtained by validating tags.
        /// </summary>
        public const int E_SYSAPI_NO_TAG_VALIDATED = unchecked((int)0x8004037C);

        /// <summary>
        /// Hardware is not authorized to communicate with local software.
        /// </summary>
        public const int E_SYSAPI_URI_UNAUTHORIZED = unchecked((int)0x8004037D);

        /// <summary>
        /// The item you are attempting to delete has dependencies.
        /// </summary>
        public const int E_SYSAPI_NAME_HAS_DEPENDENCIES = unchecked((int)0x8004037E);

        /// <summary>
        /// Some properties you are attempting to write are out of range or do not have valid values.
        /// </summary>
        public const int E_SYSAPI_VALIDATION_VALUE = unchecked((int)0x8004037F);

        /// <summary>
        /// The value that you are trying to write alone creates a valid but inconsistent item record.
        /// </summary>
        public const int E_SYSAPI_VALIDATION_INCONSISTENT = unchecked((int)0x80040380);

        /// <summary>
        /// The operation has been cancelled by the user or has timed out.
        /// </summary>
        public const int E_SYSAPI_CANCELLED = unchecked((int)0x80040381);

        /// <summary>
        /// This error is returned when the data received from the hardware cannot be read. This may indicate a need 
        /// to reinstall software or upgrade software.
        /// </summary>
        public const int E_SYSAPI_RESPONSE_SYNTAX = unchecked((int)0x80040382);

        /// <summary>
        /// The specified item is not present. This status code indicates a failed operation (for instance, deviceClearFlag).
        /// </summary>
        public const int E_SYSAPI_ITEM_NOT_PRESENT = unchecked((int)0x80040383);

        /// <summary>
        /// This is returned when trying to perform some operations on simulated devices or devices in simulation mode.
        /// </summary>
        public const int E_SYSAPI_ITEM_SIMULATED = unchecked((int)0x80040384);

        /// <summary>
        /// A device is in the wrong state to perform a firmware operation. To perform the firmware operation, you 
        /// must try again when the device is present. If this error persists, try power cycling your device.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_WRONG_STATE = unchecked((int)0x80040385);

        /// <summary>
        /// An attempt was made to update a device with the wrong firmware image.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_WRONG_ITEM = unchecked((int)0x80040386);

        /// <summary>
        /// A firmware image is corrupt or incomplete. Redownload the firmware image before trying again.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_BAD_IMAGE = unchecked((int)0x80040387);

        /// <summary>
        /// A firmware image is invalid. This error is returned when a required product prefix cannot be found in the image.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_BAD_VERSION = unchecked((int)0x80040388);

        /// <summary>
        /// SysAPI Directory Service considers that the firmware image must not be applied.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_OLDER_VERSION = unchecked((int)0x80040389);

        /// <summary>
        /// Invalid credentials were passed to the Login method of the IChassisEncryptionService interface.
        /// </summary>
        public const int E_SYSAPI_INV_LOGIN_CREDENTIALS = unchecked((int)0x8004038A);

        /// <summary>
        /// SysAPI was unable to encrypt the data for an unknown reason.
        /// </summary>
        public const int E_SYSAPI_ENCRYPTION_FAILED = unchecked((int)0x8004038C);

        /// <summary>
        /// Property that was passed must have all of its tags validated to perform this operation.
        /// </summary>
        public const int E_SYSAPI_SOME_TAGS_NOT_VALIDATED = unchecked((int)0x8004038D);

        /// <summary>
        /// Some invalid credentials were passed to an encryption service method.
        /// </summary>
        public const int E_SYSAPI_INV_CAL_CREDENTIALS = unchecked((int)0x8004038E);

        /// <summary>
        /// The item that you try to delete has some items referencing it.
        /// </summary>
        public const int E_SYSAPI_ITEM_PRESENT_NO_DELETE = unchecked((int)0x8004038F);

        /// <summary>
        /// Error is returned when sufficient resources (e.g. memory) are not available to transmit a URI.
        /// </summary>
        public const int E_SYSAPI_URI_TRANSMIT_ERROR = unchecked((int)0x80040390);

        /// <summary>
        /// IChassisSecurityService::getID failed because SysAPI was unable to
        /// decrypt the chassis ID for an unknown reason.
        /// </summary>
        public const int E_SYSAPI_DECRYPTION_FAILED = unchecked((int)0x80040391);

        /// <summary>
        /// This error is returned when a device that requires advanced firmware rejects the initialization data.
        /// </summary>
        public const int E_SYSAPI_FIRMWARE_EXPERT_VERSION = unchecked((int)0x80040392);

        /// <summary>
        /// Multiple compatible items were found with that name.
        /// </summary>
        public const int E_SYSAPI_AMBIGUOUS_IMPORT = unchecked((int)0x80040393);

        /// <summary>
        /// The item with the specified name has not been imported.
        /// </summary>
        public const int E_SYSAPI_ITEM_NOT_IMPORTED = unchecked((int)0x80040394);

        /// <summary>
        /// Symbol paths cannot be renamed if the item is imported in a System API instance elsewhere.
        /// </summary>
        public const int E_SYSAPI_ITEM_IN_USE = unchecked((int)0x80040395);

        /// <summary>
        /// The item does not support creating nested imports or temporary Symbol paths.
        /// </summary>
        public const int E_SYSAPI_ITEM_TYPE_NOT_SUPPORTED = unchecked((int)0x80040396);

        /// <summary>
        /// The success codes live beside the error codes so callers can compare raw status values
        /// without a second table. FromHResult does not filter them: passing S_OK or S_FALSE still
        /// builds an exception.
        /// </summary>
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        /// <summary>
        /// This is a success code, with the high bit clear, that shares its low bits with
        /// E_SYSAPI_PROP_MISMATCH. Compare it as a whole value, never by masking.
        /// </summary>
        public const int S_SYSAPI_SELFTEST_BASIC_ONLY = unchecked((int)0x00040370);

        /// <summary>
        /// The parameterless form defaults to the generic failure code, so an exception built
        /// without a status still reports a nonzero ErrorCode.
        /// </summary>
        internal SysApiException() : this(E_SYSAPI_FAIL) { }

        /// <summary>
        /// HResult is the only state kept here. ErrorCode reads it back, so subclasses must pass
        /// their code through this constructor.
        /// </summary>
        internal SysApiException(int hResult)
        {
            HResult = hResult;
        }

        /// <summary>
        /// Gets an exception corresponding to the hresult returned
        /// </summary>
        /// <param name="hResult"></param>
        /// <returns></returns>
        internal static SysApiException FromHResult(int hResult)
        {
            // Two codes map to typed subclasses so callers can catch them by type. Both are built
            // with their parameterless constructors, so the mismatch types are Unknown and the tag
            // ID is left at its default.
            if (hResult == SysApiException.E_SYSAPI_PROP_MISMATCH)
            {
                return new PropertyMismatchException();
            }
            if (hResult == SysApiException.E_SYSAPI_PROP_NOT_EXIST)
            {
                return new PropertyNotExistException();
            }
            // Every other code, including unknown ones, becomes a plain SysApiException that keeps
            // the raw code.
            return new SysApiException(hResult);
        }

        /// <summary>
        /// SysAPI status code returned by all APIs
        /// </summary>
        public int ErrorCode
        {
            get { return HResult; }
        }
    }
}
