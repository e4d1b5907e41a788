using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media.Imaging;
using Divelements.SandRibbon;
using Xunit;

namespace NationalInstruments.ShellControls.Tests
{
    /// <summary>
    /// The styles the shell controls take from the application's theme, the ribbon button size a flag gives, and the
    /// images a command parameter tells its bindings of.
    /// </summary>
    public class ThemeAndRibbonTests
    {
        [Fact]
        public void ThemeStylesAreFoundByNameOrByTypeInTheApplicationsResources()
        {
            // The keys are types of this part that load without WPF (the ribbon controls themselves do not under Mono).
            if (Application.Current == null)
            {
                // Without an application there is no theme: no style, and no failure.
                Assert.Null(ThemeHelpers.GetThemeStyle("RibbonStyle"));
                Assert.Null(ThemeHelpers.GetThemeStyle(typeof(BooleanToRibbonSizeConverter)));
            }
            var application = Application.Current ?? new Application();
            var named = new Style();
            var typed = new Style(typeof(NumericTypeConverter));
            application.Resources["RibbonStyle"] = named;
            application.Resources[typeof(NumericTypeConverter)] = typed;
            application.Resources["NotAStyle"] = "text";

            Assert.Same(named, ThemeHelpers.GetThemeStyle("RibbonStyle"));
            Assert.Same(typed, ThemeHelpers.GetThemeStyle(typeof(NumericTypeConverter)));
            Assert.Null(ThemeHelpers.GetThemeStyle("NotAStyle"));
            Assert.Null(ThemeHelpers.GetThemeStyle("Missing"));
            Assert.Null(ThemeHelpers.GetThemeStyle(typeof(BooleanToRibbonSizeConverter)));
        }

        [Fact]
        public void ALargeFlagGivesALargeButtonAndOnlyFalseAMediumOne()
        {
            var converter = new BooleanToRibbonSizeConverter();

            Assert.Equal(ButtonSize.Large, converter.Convert(true, typeof(ButtonSize), null, CultureInfo.InvariantCulture));
            Assert.Equal(ButtonSize.Medium, converter.Convert(false, typeof(ButtonSize), null, CultureInfo.InvariantCulture));
            Assert.Equal(ButtonSize.Large, converter.Convert(null, typeof(ButtonSize), null, CultureInfo.InvariantCulture));
            Assert.Equal(ButtonSize.Large, converter.Convert("no", typeof(ButtonSize), null, CultureInfo.InvariantCulture));
            Assert.Throws<NotSupportedException>(() => converter.ConvertBack(ButtonSize.Large, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void AnImageStateParameterTellsItsBindingsOfANewImage()
        {
            var parameter = new ImageStateCommandParameter();
            var changes = new List<string>();
            // A binding watches its source through the change-notification interface.
            var source = Assert.IsAssignableFrom<INotifyPropertyChanged>(parameter);
            source.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            parameter.LargeImage = new BitmapImage();
            parameter.SmallImage = parameter.LargeImage;

            Assert.Equal(new[] { "LargeImage", "SmallImage" }, changes);
        }
    }
}
