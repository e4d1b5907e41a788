using System;
using System.Reflection;
using Xunit;

namespace NationalInstruments.Restricted.Tests
{
    /// <summary>
    /// The native licensing library (ixridexClient) is absent here, as at run time: each licence
    /// query must fail with an exception and never hand back a licence.
    /// </summary>
    public class NativeLicensingRefusalTests
    {
        private static void AssertRefused(Action call)
        {
            Exception error = Record.Exception(call);
            Assert.NotNull(error);
            // Where kernel32 itself is missing (Mono), the static constructor's preload fails first.
            if (error is TypeInitializationException)
            {
                error = error.InnerException;
            }
            Assert.True(error is DllNotFoundException || error is EntryPointNotFoundException, error.ToString());
        }

        [Fact]
        public void CheckoutAndStatusWithoutTheNativeLibraryRefuse()
        {
            uint client = 0;
            uint result = 0;
            IxriDexResultDLL.Status status = default(IxriDexResultDLL.Status);

            AssertRefused(() => DallaZo.CIxriDexClient_Create(true, true, true, false, 0, out client));
            AssertRefused(() => DallaZo.CIxriDexClient_Checkout(client, "MStudio_ADE_150000", 15, 1, 0, true, true, 0, out result));
            AssertRefused(() => DallaZo.CIxriDexResult_GetStatus(result, 0, out status));
            // A second try is refused too: the first failure is not forgotten into a pass.
            AssertRefused(() => DallaZo.CIxriDexResult_GetStatus(result, 0, out status));

            Assert.Equal(IxriDexResultDLL.Status.Failure, status);
        }
    }

    public class ResultMappingTests
    {
        [Fact]
        public void AnUnassignedStatusIsFailure()
        {
            Assert.Equal(IxriDexResultDLL.Status.Failure, default(IxriDexResultDLL.Status));
            Assert.Equal(IxriDexResultDLL.Action.NoAction, default(IxriDexResultDLL.Action));
        }

        [Fact]
        public void NativeCodesMapToTheDeclaredMembers()
        {
            Assert.Equal(IxriDexResultDLL.Status.Success, (IxriDexResultDLL.Status)1);
            Assert.Equal(IxriDexResultDLL.Status.FullDemoSuccess, (IxriDexResultDLL.Status)3);
            Assert.Equal(IxriDexTypeDLL.HostIdType.NIMotion, (IxriDexTypeDLL.HostIdType)5);
            Assert.False(Enum.IsDefined(typeof(IxriDexTypeDLL.HostIdType), 3));
            Assert.Equal(IxriDexTypeDLL.HostIdType.Unknown, (IxriDexTypeDLL.HostIdType)10000);
            Assert.Equal(DallaZo.UpdateServiceResult.DeniedLocal, (DallaZo.UpdateServiceResult)0x40010010);
            Assert.Equal(DallaZo.ActivateStatus.ActivateUnknownError, (DallaZo.ActivateStatus)7);
            Assert.Equal(DallaZo.MultipleActivationResult.MultipleActivationSuccess, default(DallaZo.MultipleActivationResult));
        }
    }

    public class BetaExpiryTests
    {
        [Fact]
        public void TheBetaIsExpired()
        {
            // MStudioAssemblyInfo is internal; its check is reached as it stands, by name.
            Type info = typeof(IxriDexTypeDLL).Assembly.GetType("NationalInstruments.Internal.MStudioAssemblyInfo", true);
            MethodInfo isBetaExpired = info.GetMethod("IsBetaExpired", BindingFlags.Public | BindingFlags.Static);

            Assert.True((bool)isBetaExpired.Invoke(null, null));
        }
    }
}
