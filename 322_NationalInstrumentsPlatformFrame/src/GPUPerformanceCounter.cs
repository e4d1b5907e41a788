using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.IO;
using System.Text;
using System.Globalization;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GPU", Justification = "TODO")]
[Export("NationalInstruments.PlatformFramework.Diagnostics.Debugging.ToolWindow", typeof(UIElement))]
[PartCreationPolicy(CreationPolicy.NonShared)]
public partial class GPUPerformanceCounter : UserControl, INotifyPropertyChanged, IProvideDebuggingMessage
{
    /// <summary>
    /// Frames counted since the display was last updated.
    /// </summary>
    int _fps;
    DateTime _lastTime;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GPU", Justification = "TODO")]
    public Settings GPUSettings
    {
        get
        {
            return _settings;
        }
        set
        {
            _settings = value;
            OnPropertyChanged("GPUSettings");
        }
    }

    private Settings _settings;


    public GPUPerformanceCounter()
    {
        InitializeComponent();
        this.DataContext = this;
        // Rendering fires once per drawn frame, so counting its calls gives the frame rate.
        // The handler is attached only while the control is in the visual tree.
        Loaded += (s, e) =>
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
            CompositionTarget.Rendering += CompositionTarget_Rendering;
        };
        Unloaded += (s, e) => CompositionTarget.Rendering -= CompositionTarget_Rendering;
        _lastTime = DateTime.Now;
        // Settings come from the plug-in host, so edits made here change the live host settings.
        GPUSettings = Application.Current.Host.Settings;
        _maxFramText.Value = _settings.MaxFrameRate;
        _enableGPUAccelerationControl.Value = _settings.EnableGPUAcceleration;
        // With acceleration off, the cache visualization and frame counter options are hidden;
        // with it on, the tooltip is hidden instead.
        if (!(_enableGPUAccelerationControl.Value))
        {
            _enableCacheVisualizationControl.Visibility = System.Windows.Visibility.Collapsed;
            _enableFrameRateCounterControl.Visibility = System.Windows.Visibility.Collapsed;
 
         }
          else
          {
            _toolTipsForGPUSetting.Visibility = System.Windows.Visibility.Collapsed;
           }
    }
 

     private void CompositionTarget_Rendering(object sender, EventArgs e)
    {
        // After a second has passed, show the count and start a new window. _fps is set to -1
        // because the increment below counts this frame in the new window. _lastTime advances by
        // exactly one second rather than to now, so windows don't drift, unless it has fallen
        // more than a second behind.
        if ((DateTime.Now - _lastTime).TotalSeconds >= 1)
        {
            _currentFrameText.Text = _fps.ToString(CultureInfo.CurrentCulture);
            _fps = -1;
            _lastTime = (DateTime.Now - _lastTime).TotalSeconds >= 2 ? DateTime.Now : _lastTime.AddSeconds(1);
        }
        _fps++;
    }

 
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void MaxFrameRate_ValueChange(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
    {
        // The cast truncates the control's double, so 30.7 becomes 30.
        _settings.MaxFrameRate = (int)_maxFramText.Value;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
    public event PropertyChangedEventHandler PropertyChanged;
   
    private void OnPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    public void Log(Stream source)
    {
        // Logs the last completed one-second count as displayed.
        string info = "Silverlight Frame Rate: " + _currentFrameText.Text + Environment.NewLine;
        Byte[] res = new UTF8Encoding(true).GetBytes(info);
        source.Write(res, 0, res.Length);
    }
}
}
