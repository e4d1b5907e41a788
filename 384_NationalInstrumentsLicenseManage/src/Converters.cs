/*
 * Converts enum values between the public API and the interaction layer, case by case by name.
 * Each method ends in a default branch, so a value cast from an undefined integer is still turned
 * into a defined member instead of throwing.
 */
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    internal static partial class Converters
    {
        #region CheckoutStatus

        /// <summary>
        /// An unrecognised internal status becomes DemoSuccess, not Failure. A caller that only
        /// tests for Failure would treat such a checkout as a demo that succeeded.
        /// </summary>
        public static CheckoutStatus ToCheckoutStatus(this IC.CheckoutStatus checkoutStatus)
        {
            switch (checkoutStatus)
            {
                case IC.CheckoutStatus.DemoSuccess:
                    return CheckoutStatus.DemoSuccess;
                case IC.CheckoutStatus.Failure:
                    return CheckoutStatus.Failure;
                case IC.CheckoutStatus.FullDemoSuccess:
                    return CheckoutStatus.FullDemoSuccess;
                case IC.CheckoutStatus.Success:
                    return CheckoutStatus.Success;
                default:
                    return CheckoutStatus.DemoSuccess;
            }
        }

        #endregion

        #region RequestType

        /// <summary>
        /// The public enum declares Component, Package and Family in that order. The matching here
        /// is by name, so the numeric order does not matter. An undefined value, such as
        /// (RequestType)7, is sent as Component.
        /// </summary>
        public static IC.RequestType ToInternalRequestType(this RequestType requestType)
        {
            switch (requestType)
            {
                case RequestType.Component:
                    return IC.RequestType.Component;
                case RequestType.Family:
                    return IC.RequestType.Family;
                case RequestType.Package:
                    return IC.RequestType.Package;
                default:
                    return IC.RequestType.Component;
            }
        }

        #endregion

        #region DemoStartMode

        /// <summary>
        /// An undefined value falls back to BeginAnyVersionDemo, which is also the public enum's
        /// member 0.
        /// </summary>
        public static IC.DemoStartMode ToInternalDemoStartMode(this DemoStartMode demoStartMode)
        {
            switch (demoStartMode)
            {
                case DemoStartMode.BeginAnyVersionDemo:
                    return IC.DemoStartMode.BeginAnyVersionDemo;
                case DemoStartMode.BeginOnlySameVersionDemo:
                    return IC.DemoStartMode.BeginOnlySameVersionDemo;
                case DemoStartMode.DoNotBeginDemo:
                    return IC.DemoStartMode.DoNotBeginDemo;
                default:
                    return IC.DemoStartMode.BeginAnyVersionDemo;
            }
        }

        #endregion

        #region WizardMode

        /// <summary>
        /// An undefined mode is sent as LaunchProduct, the first member of the public enum.
        /// </summary>
        public static IC.WizardMode ToInternalWizardMode(this WizardMode wizardMode)
        {
            switch (wizardMode)
            {
                case WizardMode.LaunchProduct:
                    return IC.WizardMode.LaunchProduct;
                case WizardMode.ActivateRequest:
                    return IC.WizardMode.ActivateRequest;
                case WizardMode.ActivateAll:
                    return IC.WizardMode.ActivateAll;
                case WizardMode.ExtendEvaluationRequest:
                    return IC.WizardMode.ExtendEvaluationRequest;
                default:
                    return IC.WizardMode.LaunchProduct;
            }
        }

        #endregion
    }
}
