using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using NationalInstruments.MeasurementStudio.Msl;
using NationalInstruments.MeasurementStudio.VisualStudio.Shell;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tests
{
    public class Issue109Share7Tests : IDisposable
    {
        private readonly string _keyPath = @"Software\MStudioTests\" + Guid.NewGuid().ToString("N");
        private readonly RegistryKey _key;

        public Issue109Share7Tests()
        {
            _key = Registry.CurrentUser.CreateSubKey(_keyPath);
        }

        public void Dispose()
        {
            _key.Close();
            Registry.CurrentUser.DeleteSubKeyTree(_keyPath);
        }

        [Fact]
        public void AnOptionWithoutAValueIsShownAndSavedAsItsDeclaredType()
        {
            var option = new VsOption<string>("Header", "Editor", "Text put at the top of a file.", null);

            Assert.Equal(typeof(string), option.PropertyDescriptor.PropertyType);
            option.SaveToRegistryStorage(_key);

            Assert.Equal(string.Empty, _key.OpenSubKey(@"Measurement Studio\Editor").GetValue("Header"));
        }

        [Fact]
        public void AComponentWhoseAssemblyCannotBeReadGetsNoFrameworkOfTheOneBefore()
        {
            var readable = new DotNETComponent();
            readable.Assembly.Path = typeof(ParameterCheck).Assembly.Location;
            var unreadable = new DotNETComponent();
            unreadable.Assembly.Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");

            typeof(DotNETComponent).Assembly.GetType("NationalInstruments.MeasurementStudio.Msl.AssemblyMetadataResolver")
                .GetMethod("ProcessAssemblyMetadata", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IList<DotNETComponent>) }, null)
                .Invoke(null, new object[] { new List<DotNETComponent> { readable, unreadable } });

            Assert.Equal(new Version(4, 8), readable.Assembly.TargetFrameworkVersion);
            Assert.Null(unreadable.Assembly.TargetFrameworkVersion);
        }
    }
}
