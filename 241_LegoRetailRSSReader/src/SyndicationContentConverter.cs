/*
 * Binding converter that reads a string from a MediaRssBase item's element extensions, using the
 * ConverterParameter as the element's local name. For "player" and "thumbnail" it returns the
 * element's url attribute, and for any other name it returns the element's text. "FullStory"
 * returns a fixed label without reading the value. A missing parameter, element or attribute gives
 * an empty string, and converting back is not supported.
 */
using System;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Windows.Data;
using System.Xml.Linq;
using Lego.Retail.ControlLibrary;
using MediaRss;
using System.Windows;

namespace Lego.Retail.RSSReader
{
    public class SyndicationContentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = string.Empty;
            if (parameter == null)
            {
                return result;
            }

            if (parameter.ToString() == "FullStory")
            {
                return "Full Story";
            }

            MediaRssBase m = (MediaRssBase)value;
            if (m.ElementExtensions != null)
            {
                // Matches on local name only and ignores the namespace, so "thumbnail" finds a
                // media:thumbnail element, and only the first match is used.
                XElement i = m.ElementExtensions.FirstOrDefault(x => x.Name.LocalName == parameter.ToString());
                if (parameter.ToString() == "player")
                {
                    if (i != null)
                    {
                        XAttribute a = i.Attribute(XName.Get("url"));
                        result = a == null ? "" : a.Value;
                    }
                }
                else if (parameter.ToString() == "thumbnail")
                {
                    XAttribute a = i == null ? null : i.Attribute(XName.Get("url"));
                    result = a == null ? "" : a.Value;
                }
                else
                {
                    result = i == null ? "" : i.Value;
                }
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
