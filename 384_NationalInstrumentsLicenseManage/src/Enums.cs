namespace NationalInstruments.LicenseManagement
{
    /// <summary> Determines if we want to demo all packages but always providing option to activate or start demo. </summary>
    public enum DemoStartMode
    {
        /// <summary> start a demo with a version of the product different from the one passed in, overriding any activated packages. </summary>
        BeginAnyVersionDemo = 0,

        /// <summary> Do not start a demo with a version of the product different from the one passed in. </summary>
        BeginOnlySameVersionDemo = 1,

        /// <summary> No demo initiation option from license wizard. Only activation. </summary>
        DoNotBeginDemo = 2
    }

    /// <summary> Determines the dialog to display in the wizard. </summary>
    public enum WizardMode
    {
        /// <summary> Appropriate options to launch the product will be displayed, including evaluation if the product is within the evaluation period, and activation if the product is unlicensed. </summary>
        LaunchProduct,

        /// <summary> Only activation and update options are available. </summary>
        ActivateRequest,

        /// <summary> All components in the request, including ones not installed, will be activated, regardless of whether there were versions already activated. </summary>
        ActivateAll,

        /// <summary> Extending the evaluation period will be displayed if the product is within the evaluation period, activation will be displayed if the product is unlicensed. </summary>
        ExtendEvaluationRequest
    }

    /// <summary> Possible checkout statuses. </summary>
    public enum CheckoutStatus
    {
        /// <summary> Successful checkout of the licensed product.</summary>
        Success = 0,

        /// <summary> Successfully checked out a full demo license.</summary>
        FullDemoSuccess = 1,

        /// <summary> Successfully checked out a demo license.</summary>
        DemoSuccess = 2,

        /// <summary> Failed to check out license.</summary>
        Failure = 3,
    }

    /// <summary> Specifies the type of request we are using to checkout the license. </summary>
    public enum RequestType
    {
        /// <summary> Checkout licensing based on a toolkit or instrument driver.</summary>
        Component,

        /// <summary> Checkout licensing based on a package. </summary>
        Package,

        ///<summary> Checkout licensing based on a family name.</summary>
        Family,
    }

    /// <summary> Possible results of a VLA policy request. </summary>
    public enum VlaPolicyStatus
    {
        /// <summary> The policy value was retrieved.</summary>
        Success = 0,

        /// <summary> The server does not support the policy request.</summary>
        NotSupported = 1,

        /// <summary> The server did not respond in time.</summary>
        Timeout = 2,

        /// <summary> Failed to retrieve the policy value.</summary>
        Failure = 3,
    }

    /// <summary>Defines the possible results of a multiple package activation silently.</summary>
    public enum MultipleActivationResult
    {
        /// <summary>Successfully activated all packages.</summary>
        Success = 0,

        /// <summary>Some packages could not be activated.</summary>
        PartialSuccess = 1,

        /// <summary>Failed to activate any package.</summary>
        Failure = 2,

        /// <summary>Failed to retrieve activation offer from the server..</summary>
        FailureNetwork = 3,

        /// <summary>Failed to activate all packages as the user cancelled login or confirmation..</summary>
        FailureCanceled = 4,

        /// <summary>Failed to activate some packages because of unknown error.</summary>
        FailureUnknown = 5,
    }

    /// <summary>Defines the various activation results.</summary>
    public enum ActivationResult
    {
        /// <summary>Activation Utility succeeded.</summary>
        Success = 0,

        /// <summary>Activation Utility failed because of an unspecified reason.</summary>
        Failure = 1,

        /// <summary>Activation Utility failed because the license file is not present.</summary>
        FailureLicenseFileNotPresent = 2,

        /// <summary>Activation Utility was cancelled by the user.</summary>
        Canceled = 3,

        /// <summary>Activation Utility failed because the licensing server returned an error.</summary>
        ServerError = 4,

        /// <summary>Activation Utility failed because it could not connect to the server, probably because the machine was not connected to the Internet.</summary>
        NetworkConnectionError = 5,

        /// <summary>Activation Utility failed due to an unknown reason.</summary>
        UnknownError = 6,
    }
}
