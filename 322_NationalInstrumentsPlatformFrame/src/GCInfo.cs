/*
 * Shows garbage-collector figures in the debugging tool window and writes them to the debugging
 * log. While the control is loaded, a DispatcherTimer samples the GC every two seconds and sets
 * bindable properties that raise PropertyChanged. MemoryUsage also tracks a running peak in
 * MaxMemoryUsage. Log appends the currently displayed memory text to a stream supplied by the
 * logging container. Each import gets its own instance because of the NonShared creation policy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using System.Text;  


namespace NationalInstruments.PlatformFramework.Diagnostics
{
[Export("NationalInstruments.PlatformFramework.Diagnostics.Debugging.ToolWindow", typeof(UIElement))]
[PartCreationPolicy(CreationPolicy.NonShared)]
public partial class GCInfo : UserControl, INotifyPropertyChanged, IProvideDebuggingMessage
{
    private const int RefreshInterval = 2000;
    private readonly DispatcherTimer _refreshTimer;
    private int _maxGeneration;
    private long _memoryUsage;
    private long _maxMemoryUsage;
    private ObservableCollection<string> _collectionNumbers = new ObservableCollection<string>();

    public GCInfo()
    {
        _refreshTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(RefreshInterval) };
        _refreshTimer.Tick += RefreshTimer_Tick;
        InitializeComponent();
        // The timer runs only between Loaded and Unloaded, so a closed window stops sampling.
        // Loaded also samples once right away, so values appear without waiting two seconds.
        Loaded += GC_Info_Loaded;
        Unloaded += GC_Info_UnLoaded;
        // These three elements bind to this instance's properties.
        _memUsage.DataContext = this;
        _maxMemUsage.DataContext = this;
        _collectionTable.DataContext = this;
           
    }

    private void GC_Info_Loaded(object sender, RoutedEventArgs e)
    {
        _refreshTimer.Start();
        GetGCInformation();
    }
    private void GC_Info_UnLoaded(object sender, RoutedEventArgs e)
    {
        _refreshTimer.Stop();
    }
    private void RefreshTimer_Tick(object sender, EventArgs e)
    {
 		GetGCInformation();
   }

    private void GetGCInformation()
    {
        MaxGeneration = GC.MaxGeneration;
        // Converts to kilobytes by integer division without forcing a collection; for example,
        // 5,000,000 bytes gives 4882.
        MemoryUsage = GC.GetTotalMemory(false) / 1024;
        _collectionTable.Visibility = Visibility.Collapsed;
    }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string info)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }

    public int MaxGeneration
    {
        get
        {
            return _maxGeneration;
        }
        set
        {
            _maxGeneration = value;
            NotifyPropertyChanged("MaxGeneration");
        }
    }
    public long MemoryUsage
    {
        get
        {
            return _memoryUsage;
        }
        set
        {
            _memoryUsage = value;
            // The peak only rises; since it starts at 0, the first sample sets it.
            if (_memoryUsage > _maxMemoryUsage)
            {
                this.MaxMemoryUsage = _memoryUsage;
                NotifyPropertyChanged("MaxMemoryUsage");
            }
            NotifyPropertyChanged("MemoryUsage");
        }
    }
    public long MaxMemoryUsage
    {
        get
        {
            return _maxMemoryUsage;
        }
        set
        {              
            _maxMemoryUsage = value;
            NotifyPropertyChanged("MaxMemoryUsage");
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
    public ObservableCollection<string> CollectionNumbers
    {
        get
        {
            return _collectionNumbers;
        }
        set
        {
            _collectionNumbers = value;
            NotifyPropertyChanged("CollectionNumbers");
        }
    }

    public void Log(Stream source)
    {
        string info = "Memory Usage: " + _memUsage.Text + Environment.NewLine;
        // GetBytes emits no byte-order mark even though this encoding is built with one enabled,
        // so lines appended between other writes carry no stray marker.
        Byte[] res = new UTF8Encoding(true).GetBytes(info);
        source.Write(res, 0, res.Length);
    }
    }
}
