/*
 * Holds the fixed strings that the web service protocol is built from: the service name and
 * command, the XML element and attribute names looked for in responses, the function names and the
 * names of request inputs. Every member is a const, so its text is compiled into each place that
 * uses it, and a change here changes what is sent or matched everywhere at once. The values must
 * match the server's text exactly, because XML element and attribute names are case-sensitive.
 */
using System;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Names used in the web service protocol: element and attribute names of
    /// responses, function names and request input names.
    /// </summary>
    internal static class Constants
    {
        public const string kSysAPIWebServiceName = "norvolin";
        public const string kSysAPIWebServiceCmd = "server";

        // Response elements and attributes
        public const string kResultsElementName = "NorvoLin_Results";
        /// <summary>
        /// In this group, a constant ending in ElementName names an element and one ending in
        /// AttributeName names an attribute, so a new response name should follow the same suffix
        /// rule.
        /// </summary>
        public const string kHRESULTAttributeName = "hr";
        public const string kVersionAttributeName = "version";
        /// <summary>
        /// PropertyBags and PropertyBag differ by one letter, as do URIs and URI, so the plural and
        /// singular constants are easy to swap by mistake.
        /// </summary>
        public const string kPropertyBagsElementName = "PropertyBags";
        public const string kPropertyBagElementName = "PropertyBag";
        public const string kPropertyElementName = "Property";
        public const string kPropertyTagAttributeName = "tag";
        public const string kPropertyTypeAttributeName = "type";
        public const string kSystemExpertsElementName = "SystemExperts";
        public const string kExpertInfoElementName = "ExpertInfo";
        public const string kProductIDAttributeName = "productID";
        public const string kProductDisplayNameAttributeName = "productDisplayName";
        public const string kProductVersionAttributeName = "productVersion";
        public const string kProgrammaticNameAttributeName = "programmaticName";
        public const string kURIsElementName = "URIs";
        public const string kURIElementName = "URI";
        public const string kDetailedResultElementName = "DetailedResult";
        /// <summary>
        /// NotifyReason and NotificationContext are element names, and each is paired with its own
        /// lowercase attribute name, reason or context.
        /// </summary>
        public const string kNotifyReasonElementName = "NotifyReason";
        public const string kNotifyReasonAttributeName = "reason";
        public const string kNotificationContextElementName = "NotificationContext";
        public const string kNotificationContextAttributeName = "context";
        public const string kPersistChangesElementName = "PersistChanges";
        public const string kRenameAliasResultElementName = "RenameAliasResult";
        public const string kConflictExistedAttributeName = "conflictExisted";
        public const string kRequiresRestartAttributeName = "requiresRestart";
        public const string kDebugInformationElementName = "DebugInformation";
        public const string kInvalidCharElementName = "InvalidChar";
        public const string kItemAttributeName = "item";
        public const string kPositionAttributeName = "position";
        public const string kCheckFirmwareResultElementName = "CheckFirmwareResult";
        public const string kCheckFirmwareStateAttributeName = "state";
        public const string kCheckFirmwarePercentAttributeName = "percentComplete";
        public const string kCheckFirmwareVersionAttributeName = "firmwareVersion";
        /// <summary>
        /// The element text is DeleteResult, not DeleteItem; DeleteItem is the separate
        /// function-name constant.
        /// </summary>
        public const string kDeleteItemElementName = "DeleteResult";
        public const string kDeleteItemOthersDeletedAttributeName = "otherItemsDeleted";

        // Function names
        public const string kSearchForItemsAndProperties = "SearchForItemsAndProperties";
        public const string kEnumSystemExperts = "EnumSystemExperts";
        public const string kGetPropertiesOfItem = "GetPropertiesOfItem";
        public const string kSearchForItemNames = "SearchForItemNames";
        public const string kPerformDeviceReset = "PerformDeviceReset";
        public const string kDiagnosticSelfTest = "DiagnosticSelfTest";
        public const string kDiagnosticSelfCalibrate = "DiagnosticSelfCalibrate";
        public const string kPopulateOrRefreshProperties = "PopulateOrRefreshProperties";
        public const string kRenameAlias = "RenameAlias";
        public const string kPersistPropertyChanges = "PersistPropertyChanges";
        public const string kRegisterNotifications = "RegisterNotifications";
        public const string kWaitForNotification = "WaitForNotification";
        public const string kUnregisterNotifications = "UnregisterNotifications";
        public const string kBeginFirmwareChange = "BeginFirmwareChange";
        public const string kUpdateFirmwareVersion = "UpdateFirmwareVersion";
        public const string kUpdateFirmwareImage = "UpdateFirmwareImage";
        public const string kEraseFirmware = "EraseFirmware";
        public const string kCheckFirmwareStatus = "CheckFirmwareStatus";
        public const string kDeleteItem = "DeleteItem";

        // Request inputs
        public const string kParameterSeparator = "&";
        /// <summary>
        /// Request input "Version" differs from the response attribute "version" only by case, so
        /// the two constants are not interchangeable.
        /// </summary>
        public const string kVersionInputName = "Version";
        public const string kFunctionInputName = "Function";
        public const string kPluginsInputName = "Plugins";
        public const string kItemsInputName = "Items";
        public const string kNbrPropertyBagsInputName = "NbrBags";
        /// <summary>
        /// The %lu placeholders are printf-style, not .NET composite format items:
        /// string.Format(kNbrPropertyTagsInputName_Fmt, 3) returns "NbrTags_%lu" unchanged, so the
        /// number has to be put in by other means.
        /// </summary>
        public const string kNbrPropertyTagsInputName_Fmt = "NbrTags_%lu";
        /// <summary>
        /// This name and the next two carry two placeholders each, against one in the tag-count
        /// name above.
        /// </summary>
        public const string kPropertyTagInputName_Fmt = "Tag_%lu_%lu";
        public const string kPropertyTypeInputName_Fmt = "Type_%lu_%lu";
        public const string kPropertyValueInputName_Fmt = "Value_%lu_%lu";
        public const string kFilterModeInputName = "FilterMode";
        public const string kDiagnosticModeInputName = "DiagnosticMode";
        public const string kNbrTagsInputName = "NbrTags";
        /// <summary>
        /// Prefix forms with no placeholder; a name is completed by appending text after them.
        /// </summary>
        public const string kTagInputName = "Tag_";
        public const string kTypeInputName = "Type_";
        public const string kPropertyValueInputName = "Value_";
        public const string kAllowAsyncNotificationInputName = "AllowAsyncNotification";
        public const string kItemNameInputName = "ItemName";
        public const string kRenameValidationModeInputName = "RenameValidationMode";
        public const string kNotificationContextInputName = "Context";
        /// <summary>
        /// The constant holds the input name ValidateOnly, which is not the same text as the
        /// constant's own name.
        /// </summary>
        public const string kValidateButDoNotSave = "ValidateOnly";
        /// <summary>
        /// The name "UTF-8" in the next constant is the standard charset label that
        /// Encoding.GetEncoding accepts.
        /// </summary>
        public const string kResponseEncodingName = "response_encoding";
        public const string kUtf8EncodingName = "UTF-8";
        public const string kBeginFirmwareChangeStopTasksName = "StopTasks";
        public const string kBeginFirmwareChangeImageLengthName = "ImageLength";
        public const string kFirmwareRequestTokenName = "RequestToken";
        public const string kUpdateFirmwareOverwriteName = "Overwrite";
        /// <summary>
        /// "FirmwareVersion" here is a request input and differs from the response attribute
        /// "firmwareVersion" only by its capital F.
        /// </summary>
        public const string kUpdateFirmwareVersionName = "FirmwareVersion";
        public const string kDeleteModeInputName = "DeleteMode";
    }
}
