using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.Controls.Runtime
{
    // Written new (declared in no part): the XAML that 362's IO name control model writes binds the control's provider
    // to the name providers its panel inherits (NameControlProviderRuntimeHelper.NameProvider) through this converter,
    // with "namespace,class" of the control's resources as the converter parameter.

    /// <summary>
    /// Picks, from the name control providers a panel hands down, the one that serves the resource namespace named in the
    /// converter parameter ("namespace,class").
    /// </summary>
    public class NameControlProviderSelectionConverter : IValueConverter
    {
        /// <summary>
        /// Gives the first provider whose supported namespaces hold the parameter's namespace (the first provider when
        /// the parameter names none); no providers give none.
        /// </summary>
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var providers = value as IEnumerable<INameControlProviderProxy>;
            if (providers == null)
            {
                return null;
            }

            string udrNamespace = (parameter as string ?? string.Empty).Split(',')[0];
            if (string.IsNullOrEmpty(udrNamespace))
            {
                return providers.FirstOrDefault();
            }

            return providers.FirstOrDefault(provider => provider != null && provider.SupportedUdrNamespaces != null && provider.SupportedUdrNamespaces.Contains(udrNamespace));
        }

        /// <summary>
        /// The selection is one way.
        /// </summary>
        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
