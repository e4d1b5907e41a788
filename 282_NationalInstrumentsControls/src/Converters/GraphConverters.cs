// Written new: declared nowhere in the tree; PlotsToSearch, GraphInteractionCollection and ThumbnailGraphAdapter name
// these as their type converters (XAML and property-grid text).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="PlotsToSearch"/> to and from its name.
    /// </summary>
    internal class PlotsToSearchConverter : EnumObjectConverter<PlotsToSearch>
    {
    }

    /// <summary>
    /// Converts a <see cref="GraphInteractionCollection"/> to and from a list of interaction names, separated by commas
    /// or spaces.
    /// </summary>
    internal class GraphInteractionCollectionConverter : TypeConverter
    {
        private static readonly EnumObjectConverter<GraphInteraction> InteractionConverter = new EnumObjectConverter<GraphInteraction>();

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            var names = text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new GraphInteractionCollection(names.Select(name => (GraphInteraction)InteractionConverter.ConvertFrom(context, culture, name)));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var interactions = value as GraphInteractionCollection;
            if (interactions != null && destinationType == typeof(string))
            {
                return string.Join(", ", interactions.Select(interaction => InteractionConverter.ConvertTo(context, culture, interaction, typeof(string))));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Converts the name of a graph kind to a <see cref="ThumbnailGraphAdapter"/> for it; the cartesian adapter is the
    /// one the tree holds.
    /// </summary>
    internal class ThumbnailGraphAdapterConverter : TypeConverter
    {
        private const string CartesianName = "Cartesian";

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = (value as string)?.Trim();
            if (text != null && (text.Length == 0 || string.Equals(text, CartesianName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(text, typeof(ThumbnailCartesianGraphAdapter).Name, StringComparison.OrdinalIgnoreCase)))
            {
                return new ThumbnailCartesianGraphAdapter();
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
