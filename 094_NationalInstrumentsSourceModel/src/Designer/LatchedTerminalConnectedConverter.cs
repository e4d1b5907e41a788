using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
#if SILVERLIGHT
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
#endif
    internal class LatchedTerminalConnectedConverter : IValueConverter
    {
        private bool? _lastResult;
        private WiringTool _wiringTool;

        internal LatchedTerminalConnectedConverter(WiringTool wiringTool)
        {
            _lastResult = null;
            _wiringTool = wiringTool;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var connected = false;

            // wait until after the first wiring action to apply as many times as the user wants
            if (_lastResult.HasValue && _wiringTool.InWireOperation)
            {
                // once we latched, we stay latched until the operation is done
                connected = _lastResult.Value;
            }
            else{
                // first time has to be before the binding caches. So we have to do it to try to be the first one to grab the value.
                if (value is bool){
                    connected = ((bool)value);
                }
                else if (value is bool?){
                    var isConnected = (bool?)value;   
                    connected = isConnected.HasValue ? isConnected.Value : false;
                }

                _lastResult = connected;  // lets latch after we know we are going into wiring. before that we want to track this to the most recent state.
            }
            
            return !connected ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = !(value is Visibility) || (Visibility)value != Visibility.Visible;
            return result;
        }
        #endregion
    }
}
