/*
 * Checks the colour picker's conversions between RGB colours and hue, saturation and value, the
 * Pin clamp for the picked point, and HSVRGBModel, which holds one colour in both forms. The model
 * tests attach Record to PropertyChanged and compare the order of the names raised, which fixes
 * which properties change and in what sequence. HSV validates each component both when constructed
 * and when assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Xunit;

namespace NationalInstruments.ShellControls.Tests
{
    /// <summary>
    /// The colour picker's arithmetic: colours to hue, saturation and value and back, the picked point pinned to the
    /// picking area, and the picker's model that keeps the two forms of one colour in step.
    /// </summary>
    public class ColorTests
    {
        [Fact]
        public void AColourGivesItsHueSaturationAndValue()
        {
            // For pink 255,0,128 the maximum 255 gives Value 1, and the minimum 0 gives Saturation
            // (255-0)/255 = 1. Red is the maximum, so the hue is 60·(0-128)/255 = -30.118, wrapped
            // to 329.882.
            HSV pink = HSV.FromRGB(Color.FromArgb(255, 255, 0, 128));
            HSV grey = HSV.FromRGB(Color.FromArgb(255, 128, 128, 128));
            HSV black = HSV.FromRGB(Colors.Black);

            Assert.Equal(329.882, pink.Hue, 3);
            Assert.Equal(1.0, pink.Saturation);
            Assert.Equal(1.0, pink.Value);
            Assert.Equal(120.0, HSV.FromRGB(Color.FromArgb(255, 0, 255, 0)).Hue);
            Assert.Equal(240.0, HSV.FromRGB(Color.FromArgb(255, 0, 0, 255)).Hue);
            Assert.Equal(0.0, grey.Hue);
            Assert.Equal(0.0, grey.Saturation);
            Assert.Equal(128 / 255.0, grey.Value);
            Assert.Equal(0.0, black.Saturation);
        }

        [Theory]
        [InlineData(0.0, 255, 0, 0)]
        [InlineData(90.0, 127, 255, 0)]
        [InlineData(210.0, 0, 127, 255)]
        [InlineData(300.0, 255, 0, 255)]
        [InlineData(360.0, 255, 0, 0)]
        public void AHueGivesTheColourOfItsSector(double hue, byte red, byte green, byte blue)
        {
            // Hue 90 lies in the second 60-degree sector, where red is 255·(1-0.5) = 127.5, and
            // the expected 127 shows the fraction is dropped. Hue 360 gives the same colour as 0.
            Color color = new HSV(hue, 1.0, 1.0).FromHSV(64);

            Assert.Equal(new[] { 64, red, green, blue }, new int[] { color.A, color.R, color.G, color.B });
        }

        [Fact]
        public void WithoutSaturationTheColourIsGrey()
        {
            Color color = ColorExtensions.FromHSV(new HSV(200, 0.0, 0.5), 255);

            Assert.Equal(new[] { 127, 127, 127 }, new int[] { color.R, color.G, color.B });
        }

        [Fact]
        public void HueSaturationAndValueOutsideTheirRangesAreRefused()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => new HSV(361, 0.5, 0.5));
            Assert.Throws<ArgumentOutOfRangeException>(() => new HSV(10, 1.5, 0.5));
            Assert.Throws<ArgumentOutOfRangeException>(() => new HSV(10, 0.5, -0.1));

            HSV hsv = new HSV(10, 0.5, 0.5);
            Assert.Throws<ArgumentOutOfRangeException>(() => hsv.Hue = 400);
            Assert.Equal(10.0, hsv.Hue);
            Assert.True(new HSV(0, 1, 1) == new HSV(0, 1, 1));
            // Equality compares the stored hue, so 0 and 360 are different values even though both
            // give red.
            Assert.True(new HSV(0, 1, 1) != new HSV(360, 1, 1));
        }

        [Fact]
        public void ThePickedPointIsPinnedToThePickingArea()
        {
            Assert.Equal(0.0, (-0.2).Pin(0, 1));
            Assert.Equal(1.0, 1.3.Pin(0, 1));
            Assert.Equal(0.4, 0.4.Pin(0, 1));
        }

        [Fact]
        public void SettingTheColourUpdatesHueSaturationAndValueFirst()
        {
            var model = new HSVRGBModel(Colors.Black);
            var changes = Record(model);

            model.Color = Color.FromArgb(255, 255, 0, 128);

            Assert.Equal(329.882, model.Hue, 3);
            Assert.Equal(1.0, model.Saturation);
            Assert.Equal(1.0, model.Value);
            // The three components and HSV are raised before the channels and Color. Green is
            // absent because it stays 0, as it was in black, so only changed channels are
            // reported.
            Assert.Equal(new[] { "Hue", "Saturation", "Value", "HSV", "Red", "Blue", "Color" }, changes);

            changes.Clear();
            model.Color = Color.FromArgb(255, 255, 0, 128);
            Assert.Empty(changes);
        }

        [Fact]
        public void AGreyColourKeepsTheHueItHad()
        {
            var model = new HSVRGBModel(Color.FromArgb(255, 0, 0, 255));

            // Grey has no hue of its own, so the model keeps the 240 from the blue it started with
            // and only the saturation drops to 0.
            model.Color = Color.FromArgb(255, 128, 128, 128);

            Assert.Equal(240.0, model.Hue);
            Assert.Equal(0.0, model.Saturation);
        }

        [Fact]
        public void SettingTheHueRecolorsAndKeepsTheTransparency()
        {
            var model = new HSVRGBModel(Color.FromArgb(128, 255, 0, 0));
            var changes = Record(model);

            model.Hue = 120;

            // A hue change recomputes the channels and leaves alpha at 128. Here the channel and
            // Color notifications come before Hue and HSV, the reverse of the order when Color is
            // set.
            Assert.Equal(Color.FromArgb(128, 0, 255, 0), model.Color);
            Assert.Equal(new[] { "Red", "Green", "Color", "Hue", "HSV" }, changes);

            changes.Clear();
            model.Alpha = 10;
            Assert.Equal(new[] { "Alpha", "Color" }, changes);
            Assert.Equal(120.0, model.Hue);
        }

        [Fact]
        public void AGradientStopRefusesANaNOffsetAndReportsOnlyRealChanges()
        {
            var stop = new GradientStopData();
            var changes = new List<string>();
            stop.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            Assert.Throws<ArgumentException>(() => stop.Offset = double.NaN);
            stop.Offset = 0;
            stop.Color = Colors.Black;
            stop.Offset = 0.25;
            stop.Color = Colors.White;

            Assert.Equal(0.25, stop.Offset);
            Assert.Equal(new[] { "Offset", "Color" }, changes);
        }

        /// <summary>
        /// Subscribes before the tested assignment and returns the live list, so later events keep
        /// appending to it.
        /// </summary>
        private static List<string> Record(HSVRGBModel model)
        {
            var changes = new List<string>();
            model.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            return changes;
        }
    }
}
