using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RealTime.IpkPackageBuilder;
using Xunit;

namespace NationalInstruments.RealTime.Tests
{
    /// <summary>
    /// The package builder names a package's architecture from the code id its target compiles for: the ARM and the
    /// Linux x64 targets each have one, any other code id is refused when the architectures are read.
    /// </summary>
    public class IpkPackageArchitectureTests
    {
        [Fact]
        public void EachRealTimeCodeIdGivesItsArchitectureAndAnyOtherIsRefused()
        {
            Assert.Equal(new[] { IpkPackageArchitecture.LinuxArm }, IpkPackageArchitecture.CreateFromCodeId(CodeId.kArmCodeID).ToArray());
            Assert.Equal(new[] { IpkPackageArchitecture.Linux64 }, IpkPackageArchitecture.CreateFromCodeId(CodeId.kx86Linux64CodeID).ToArray());

            var windows = IpkPackageArchitecture.CreateFromCodeId(CodeId.kx86WinCodeID);
            Assert.Throws<ArgumentException>(() => windows.ToArray());
        }
    }
}
