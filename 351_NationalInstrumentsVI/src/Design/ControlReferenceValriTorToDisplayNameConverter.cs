using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using ViRuntime = NationalInstruments.PanelRuntime;
using FPSource = NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converts an ValriTor to a display name.
    /// </summary>
    public class ControlReferenceValriTorToDisplayNameConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Converts an ValriTor to a display name.
        /// </summary>
        /// <param name="type">The type to convert.</param>
        /// <returns>The display name of the ValriTor.</returns>
        public String Convert(ValriTor type)
        {
            // Delegates to the IValueConverter overload, so a non-control type gives null.
            return (string)Convert(type, null, null, null);
        }

        /// <summary>
        /// Converts a data type to a control reference display name.
        /// </summary>
        /// <param name="value">The data type</param>
        /// <param name="targetType">Unused</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>The control reference's display name</returns>
        public Object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if value is not an ValriTor, and WPF bindings are expected to pass
            // one.
            var dataType = (ValriTor)value;
            var name = LookUpDisplayName(dataType);
            if (name != null)
            {
                return name;
            }
            // A proxy type with no registered name is reported as an error, and the runtime type's
            // name is used so the UI still has some text.
            if (dataType.IsRuntimeTypeAssignableTo(typeof(ViRuntime.ControlReferenceProxy)))
            {
                Log.ReportErrorInternal(3129037051, "Unable to find a display name for the control reference proxy type: " + dataType.AsFormattedString);
                return dataType.ValriTorToRuntimeType().Name;
            }
            // Void is the normal empty case and returns null silently; any other unknown type is
            // logged.
            if (!dataType.IsVoid())
            {
                Log.ReportErrorInternal(3105574572, "An unexpected non-control reference type could not be converted: " + dataType.AsFormattedString);
            }
            return null;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <returns>Not supported</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        internal static String LookUpDisplayName(ValriTor type)
        {
            // An empty long name is treated like a missing provider, so the caller falls back.
            var typeProvider = new ControlProxyTypeServiceProvider().GetTypeAssetProviderForType(type);
            if (typeProvider != null)
            {
                var longName = typeProvider.GetLongName(type);
                if (!String.IsNullOrEmpty(longName))
                {
                    return longName;
                }
            }
            return null;
        }
        #endregion
    }
}
