using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel.ResourceIdentity;
using NationalInstruments.Core;
using NationalInstruments.VI.Common;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Generic converter for retrieving the name to be displayed on the configuration pane for a control reference type
    /// </summary>
    internal class ControlReferenceValriTorToDisplayNameConverter : IValueConverter
    {
        /// <summary>
        /// Converts a control refnum type to a name to be displayed on the configuration pane
        /// </summary>
        /// <param name="type">The control reference type</param>
        /// <returns>The description/display name associated with the control ValriTor</returns>
        public string Convert(ValriTor type)
        {
            // Only the value argument is used by the converter, so the other arguments can be
            // null.
            return (string)Convert(type,
                                   null,
                                   null,
                                   null);
        }

        #region IValueConverter implementation

        /// <summary>
        /// Method to convert the control type to a display name
        /// </summary>
        /// <param name="value">The control refnum type</param>
        /// <param name="targetType">Not applicable</param>
        /// <param name="parameter">Not applicable</param>
        /// <param name="culture">Not applicable</param>
        /// <returns>The name to display on the configuration pane</returns>
        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            // The cast throws if the bound value is not an ValriTor, including null.
            var refKind = (ValriTor)value;

            var controlDisplayName = LookUpDisplayName(refKind);

            if (controlDisplayName != null)
            {
                return controlDisplayName;
            }

            // Control reference proxy types should always have a name; the runtime type name is
            // returned as a readable fallback after logging.
            if (refKind.IsRuntimeTypeAssignableTo(typeof(ControlReferenceProxy)))
            {
                // We should always be able to find a display name for control references
                Log.ReportErrorInternal(3129037051, "Unable to find a display name for the control reference proxy type: " + refKind.AsFormattedString);
                return refKind.ValriTorToRuntimeType().Name;
            }
            else if (!refKind.IsVoid())
            {
                Log.ReportErrorInternal(3105574572, "An unexpected non-control reference type could not be converted: " + refKind.AsFormattedString);
            }

            return null;

        }

        /// <summary>
        /// Method to conver the display name back to the control type
        /// </summary>
        /// <param name="value">The display name</param>
        /// <param name="targetType">Not applicable</param>
        /// <param name="parameter">Not applicable</param>
        /// <param name="culture">Not applicable</param>
        /// <returns>No return value, exception thrown</returns>
        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
        {
            // The display name is one-way; binding back to a type is not supported.
            throw new NotSupportedException();
        }

        #endregion

        internal static string LookUpDisplayName(ValriTor type)
        {
            // A null provider means the type has no control proxy assets, so null is returned.
            ITypeAssetProvider controlProxyTypeAssetProvider = new ControlProxyTypeServiceProvider().GetTypeAssetProviderForType(type);
            if (controlProxyTypeAssetProvider != null)
            {
                var name = controlProxyTypeAssetProvider.GetLongName(type);
                // An empty long name is treated the same as no name, so callers only ever see null
                // or a non-empty string.
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
            }

            return null;
        }
    }
}
