/*
 * Exercises the system configuration wrapper on a machine without its native library. Opening a
 * session or searching for systems fails with DllNotFoundException. A resource built over zero
 * handles still reaches the managed argument checks, the disposal check and the error mapping.
 * ExceptionBuilder turns status codes into exceptions, and the tests check which sign throws, that
 * the code is kept, and that the description survives binary serialization. Further tests cover
 * ResourceProperty type rules, time conversion at the minimum value, and SoftwareComponent
 * equality.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.Restricted.SystemConfiguration;
using Xunit;

namespace NationalInstruments.SystemConfiguration.Tests
{
    /// <summary>The system configuration API where the native configuration library is not installed.</summary>
    public class SystemConfigurationTests
    {
        private static ProductResource ResourceWithoutHandle()
        {
            // Zero session and resource handles let a resource be built without the native
            // library.
            return new ProductResource(new SessionHandle(IntPtr.Zero), new ResourceHandle(IntPtr.Zero));
        }

        [Fact]
        public void OpeningASessionOrFindingSystemsReportsTheMissingLibrary()
        {
            // The constructor and the static search both need the native library, so both fail
            // when it is absent.
            Assert.Throws<DllNotFoundException>(() => new SystemConfiguration("localhost"));
            Assert.Throws<DllNotFoundException>(() => SystemConfiguration.FindSystems(SystemNameFormat.Hostname, 1000));
        }

        [Fact]
        public void OnlyANegativeStatusThrowsAndItKeepsItsCode()
        {
            // Zero and a positive status return without throwing; only the negative code below
            // throws.
            ExceptionBuilder.CheckErrorAndThrow(0);
            ExceptionBuilder.CheckErrorAndThrow(263168);

            // The exception keeps the code it was given, and its message is the fallback text
            // asserted below.
            var e = Assert.Throws<SystemConfigurationException>(() => ExceptionBuilder.CheckErrorAndThrow((int)ErrorCode.InstallFailed));
            Assert.Equal(ErrorCode.InstallFailed, e.ErrorCode);
            Assert.Equal("Could not get error message.", e.Message);
        }

        [Fact]
        public void AFailedOperationCarriesItsDescriptionAcrossSerialization()
        {
            // Given a session handle and a description, the builder raises
            // FailedOperationException for ValueInvalid.
            var e = Assert.Throws<FailedOperationException>(() =>
                ExceptionBuilder.CheckErrorAndThrow((int)ErrorCode.ValueInvalid, new SessionHandle(IntPtr.Zero), "reboot needed"));

            // In a BinaryFormatter round trip the exception must carry ErrorCode and
            // DetailedDescription, not only the base message.
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, e);
                // Rewind so that Deserialize reads from the start of what was written.
                stream.Position = 0;
                var copy = (FailedOperationException)formatter.Deserialize(stream);

                Assert.Equal(ErrorCode.ValueInvalid, copy.ErrorCode);
                Assert.Equal("reboot needed", copy.DetailedDescription);
            }
        }

        [Fact]
        public void AResourceWithoutAHandleReportsTheMissingApiUntilDisposed()
        {
            ProductResource resource = ResourceWithoutHandle();

            // Both the named property and the same attribute read through a registered simple
            // property map to SysConfigAPINotInstalled.
            var e = Assert.Throws<SystemConfigurationException>(() => resource.SerialNumber);
            Assert.Equal(ErrorCode.SysConfigAPINotInstalled, e.ErrorCode);
            e = Assert.Throws<SystemConfigurationException>(() => resource.GetPropertyValue(ResourceProperty.RegisterSimpleType(typeof(string), AttributeTag.SerialNumber)));
            Assert.Equal(ErrorCode.SysConfigAPINotInstalled, e.ErrorCode);
            // The service count falls back to none, so the list is empty instead of an error.
            Assert.Empty(resource.Services);

            // Once disposed, the disposal check fires before the missing API is reached, so the
            // exception type changes.
            resource.Dispose();
            Assert.Throws<ObjectDisposedException>(() => resource.SerialNumber);
        }

        [Fact]
        public void ASensorQueryNeedsAFieldThatAppliesToItsSensors()
        {
            ProductResource resource = ResourceWithoutHandle();

            // A mask with a field that the sensor kind does not take, or an empty mask, is an
            // argument error. A valid mask passes that check and then fails with the missing API.
            Assert.Throws<ArgumentException>(() => resource.QueryPowerSensors(SensorInfo.Nominal | SensorInfo.LowerCritical));
            Assert.Throws<ArgumentException>(() => resource.QueryTemperatureSensors(SensorInfo.Nominal));
            Assert.Throws<ArgumentException>(() => resource.QueryVoltageSensors(0));
            Assert.Throws<SystemConfigurationException>(() => resource.QueryVoltageSensors(SensorInfo.Nominal));
        }

        [Fact]
        public void AResourcePropertyTakesOnlySupportedTypesAndRegisteredDelegates()
        {
            // float is not one of the types a simple property may have.
            Assert.Throws<ArgumentException>(() => ResourceProperty.RegisterSimpleType(typeof(float), AttributeTag.SerialNumber));

            ProductResource resource = ResourceWithoutHandle();
            // A complex property with a getter and a null setter is read-only. Reading calls the
            // delegate, which gets a non-null accessor even on this handle-less resource. Setting
            // is an invalid operation.
            ResourceProperty readOnly = ResourceProperty.RegisterComplexType(accessor => accessor != null ? "read" : null, null);
            Assert.Equal("read", resource.GetPropertyValue(readOnly));
            Assert.Throws<InvalidOperationException>(() => resource.SetPropertyValue(readOnly, "value"));
        }

        [Fact]
        public void TheEmptyTimeMapsToTheEarliestDateBothWays()
        {
            // The two minimum values map onto each other both ways, and the reverse conversion
            // succeeds with a zero session for this value.
            Assert.Equal(CviTime.MinValue, SysCfgUtil.ConvertToCviTime(DateTime.MinValue));
            Assert.Equal(DateTime.MinValue, SysCfgUtil.ConvertToDateTime(new SessionHandle(IntPtr.Zero), CviTime.MinValue));
        }

        [Fact]
        public void SoftwareComponentsAreTheSameByIdAndVersion()
        {
            // Equality uses only id and version. The second entry differs in names, type and last
            // argument and is still a duplicate. The same id with another version is not
            // contained.
            var components = new HashSet<SoftwareComponent>
            {
                new SoftwareComponent("ni-daqmx", "20.1", "DAQmx", ComponentType.Standard, null),
                new SoftwareComponent("ni-daqmx", "20.1", "2020 R1", "DAQmx driver", ComponentType.Hidden, "other"),
            };

            Assert.Single(components);
            Assert.DoesNotContain(new SoftwareComponent("ni-daqmx", "21.0", null, ComponentType.Standard, null), components);
        }
    }
}
