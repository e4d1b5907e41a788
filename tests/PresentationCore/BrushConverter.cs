// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 341's system diagram wire service makes its highlight pens' brushes from "#AARRGGBB" strings when it is first used
// (a new project's development system). A TypeConverter, as WPF's: callers' IL calls TypeConverter.ConvertFromString,
// which dispatches to ConvertFrom (on a class that isn't one, Mono crashed in that dispatch).
using System.ComponentModel;
using System.Globalization;

namespace System.Windows.Media
{
    public sealed class BrushConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var argb = Convert.ToUInt32(((string)value).TrimStart('#'), 16);
            return new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
        }
    }
}
