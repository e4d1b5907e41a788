/*
 * Tests the internal Converters class, which maps enum values and requests between the
 * client-interaction library, aliased IC, and the public types. The class is not public, so
 * Convert finds it by name through reflection and picks the overload whose parameter type matches
 * the boxed argument. Each theory pairs known values with their counterparts and adds a value cast
 * from 99, which the tests treat as unknown, to pin down each converter's fallback: DemoSuccess
 * for checkout status, Failure for multiple-activation, activation and VLA results, Component for
 * request type, BeginAnyVersionDemo for demo start mode and LaunchProduct for wizard mode.
 */
using System;
using System.Reflection;
using NationalInstruments.LicenseManagement;
using Xunit;
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement.Tests
{
    /// <summary>The internal Converters map the client library's values to the public ones and back, by name.</summary>
    public class ConverterTests
    {
        /// <summary>
        /// The type name is a string, so a rename breaks this only at run time; passing true makes
        /// GetType throw if the type is missing rather than return null.
        /// </summary>
        private static object Convert(string converter, object value)
        {
            Type converters = typeof(Client).Assembly.GetType("NationalInstruments.LicenseManagement.Converters", true);
            // The overload is chosen by the runtime type of value: a boxed IC.CheckoutStatus
            // selects ToCheckoutStatus(IC.CheckoutStatus), because an enum from InlineData boxes
            // as its own enum type, not as int.
            MethodInfo method = converters.GetMethod(converter, new[] { value.GetType() });
            // Invoked with a null target because the converters are static; the boxed result is
            // compared with the expected enum by value.
            return method.Invoke(null, new[] { value });
        }

        /// <summary>
        /// Unlike the other result converters, an unknown checkout status maps to DemoSuccess
        /// rather than Failure.
        /// </summary>
        [Theory]
        [InlineData(IC.CheckoutStatus.Success, CheckoutStatus.Success)]
        [InlineData(IC.CheckoutStatus.FullDemoSuccess, CheckoutStatus.FullDemoSuccess)]
        [InlineData(IC.CheckoutStatus.Failure, CheckoutStatus.Failure)]
        [InlineData((IC.CheckoutStatus)99, CheckoutStatus.DemoSuccess)]
        public void CheckoutStatus_UnknownIsDemoSuccess(IC.CheckoutStatus status, CheckoutStatus expected)
        {
            Assert.Equal(expected, Convert("ToCheckoutStatus", status));
        }

        [Theory]
        [InlineData(IC.MultipleActivationResult.FailureNetwork, MultipleActivationResult.FailureNetwork)]
        [InlineData(IC.MultipleActivationResult.FailureCanceled, MultipleActivationResult.FailureCanceled)]
        [InlineData(IC.MultipleActivationResult.PartialSuccess, MultipleActivationResult.PartialSuccess)]
        [InlineData((IC.MultipleActivationResult)99, MultipleActivationResult.Failure)]
        public void MultipleActivationResult_UnknownIsFailure(IC.MultipleActivationResult result, MultipleActivationResult expected)
        {
            Assert.Equal(expected, Convert("ToMultipleActivationResult", result));
        }

        [Theory]
        [InlineData(IC.ActivationResult.NetworkConnectionError, ActivationResult.NetworkConnectionError)]
        [InlineData(IC.ActivationResult.FailureLicenseFileNotPresent, ActivationResult.FailureLicenseFileNotPresent)]
        [InlineData((IC.ActivationResult)99, ActivationResult.Failure)]
        public void ActivationResult_UnknownIsFailure(IC.ActivationResult result, ActivationResult expected)
        {
            Assert.Equal(expected, Convert("ToActivationResult", result));
        }

        [Theory]
        [InlineData(IC.VlaPolicyStatus.Timeout, VlaPolicyStatus.Timeout)]
        [InlineData(IC.VlaPolicyStatus.NotSupported, VlaPolicyStatus.NotSupported)]
        [InlineData((IC.VlaPolicyStatus)99, VlaPolicyStatus.Failure)]
        public void VlaPolicyStatus_UnknownIsFailure(IC.VlaPolicyStatus status, VlaPolicyStatus expected)
        {
            Assert.Equal(expected, Convert("ToVlaPolicyStatus", status));
        }

        /// <summary>
        /// From here the direction reverses: public values go in and IC values come out, which is
        /// what the ToInternal names select.
        /// </summary>
        [Theory]
        [InlineData(RequestType.Family, IC.RequestType.Family)]
        [InlineData(RequestType.Package, IC.RequestType.Package)]
        [InlineData((RequestType)99, IC.RequestType.Component)]
        public void RequestType_UnknownIsComponent(RequestType requestType, IC.RequestType expected)
        {
            Assert.Equal(expected, Convert("ToInternalRequestType", requestType));
        }

        [Theory]
        [InlineData(DemoStartMode.DoNotBeginDemo, IC.DemoStartMode.DoNotBeginDemo)]
        [InlineData(DemoStartMode.BeginOnlySameVersionDemo, IC.DemoStartMode.BeginOnlySameVersionDemo)]
        [InlineData((DemoStartMode)99, IC.DemoStartMode.BeginAnyVersionDemo)]
        public void DemoStartMode_UnknownIsBeginAnyVersionDemo(DemoStartMode mode, IC.DemoStartMode expected)
        {
            Assert.Equal(expected, Convert("ToInternalDemoStartMode", mode));
        }

        [Theory]
        [InlineData(WizardMode.ExtendEvaluationRequest, IC.WizardMode.ExtendEvaluationRequest)]
        [InlineData(WizardMode.ActivateRequest, IC.WizardMode.ActivateRequest)]
        [InlineData((WizardMode)99, IC.WizardMode.LaunchProduct)]
        public void WizardMode_UnknownIsLaunchProduct(WizardMode mode, IC.WizardMode expected)
        {
            Assert.Equal(expected, Convert("ToInternalWizardMode", mode));
        }

        [Fact]
        public void CheckoutRequest_CarriesNameVersionTypeAndEmptyClientId()
        {
            // The public request is built without a client id; the converted one keeps name,
            // version and type and gets an empty ClientId.
            var request = (IC.CheckoutRequest)Convert("ToInternalCheckoutRequest", new CheckoutRequest("Toolkit", new Version(2, 1, 3), RequestType.Package));

            Assert.Equal("Toolkit", request.RequestName);
            // Compared with a new IC.Version, so the converted version has to match by value, not
            // by reference.
            Assert.Equal(new IC.Version(2, 1, 3), request.Version);
            Assert.Equal(IC.RequestType.Package, request.RequestType);
            Assert.Equal(string.Empty, request.ClientId);
        }
    }
}
