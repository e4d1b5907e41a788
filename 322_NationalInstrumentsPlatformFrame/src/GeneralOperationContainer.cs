/*
 * Lets the user record debugging messages to a text file. The logging button toggles StartLog:
 * starting asks for a file, keeps its stream in _fs and hooks LogInformations to a two-second
 * timer. Stopping unhooks the timer and closes the stream. On each tick a timestamp is written,
 * then every provider in DebuggingMessageLogger appends its own lines to the same stream. The list
 * is filled from outside through its public getter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
public partial class GeneralOperationContainer : UserControl, INotifyPropertyChanged
{
    private const int RefreshInterval = 2000;
    private readonly DispatcherTimer _refreshTimer;    
    private bool _isStarted;
    private Stream _fs;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
    public List<IProvideDebuggingMessage> DebuggingMessageLogger { get { return _debuggingMessageLogger; } }
    List<IProvideDebuggingMessage> _debuggingMessageLogger = new List<IProvideDebuggingMessage>();

    public GeneralOperationContainer()
    {
        InitializeComponent();    
        _refreshTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(RefreshInterval) };
    }

    /// <summary>
    /// Closes the stream if it is still set when the control is collected.
    /// </summary>
    ~GeneralOperationContainer()
    {
        if (_fs != null)
        {
            _fs.Close();
            _fs.Dispose();
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
    public event PropertyChangedEventHandler PropertyChanged;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void NotifyPropertyChanged(string info)
    {
        if (PropertyChanged != null)
               PropertyChanged(this, new PropertyChangedEventArgs(info));
    }

    /// <summary>
    /// Only changes the state and the button caption; the click handler opens and closes the file.
    /// </summary>
    public bool StartLog
    {
        get
        {
            return _isStarted;
        }
        set
        {
            if (_isStarted != value)
            {
                _isStarted = value;
                _log.Content = _isStarted ? "Stop Logging" : "Start logging";
            }
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
    private void LogButton_Click(object sender, RoutedEventArgs e)
    {
        if (!StartLog)
        {
            // If the dialog is cancelled, nothing changes and logging stays off.
            SaveFileDialog _dialog = new SaveFileDialog();
            _dialog.Filter = "Text Files (.txt)|*.txt|All Files|*.*";
            _dialog.FilterIndex = 1;
            bool? result = _dialog.ShowDialog();
            if (result == true)
            {
                _fs = _dialog.OpenFile();
                StartLog = true;
                // The handler is attached on start and detached on stop, so repeated toggles never
                // stack duplicate handlers on the one timer.
                _refreshTimer.Tick += LogInformations;
                _refreshTimer.Start();
            }
         }
        else
        {
            _refreshTimer.Stop();
            _refreshTimer.Tick -= LogInformations;
            _fs.Close();
            _fs.Dispose();
            StartLog = false;
        }           
  }

    private void LogInformations(object sender, EventArgs e)
    {
        if (_fs != null)
        {
            // DateTime.ToString uses the current culture, so the timestamp format follows the
            // user's settings.
            string info = Environment.NewLine + DateTime.Now.ToString() + Environment.NewLine;
            byte[] res = new UTF8Encoding(true).GetBytes(info);
            _fs.Write(res, 0, res.Length);          
            foreach (var provider in _debuggingMessageLogger)
            {
                provider.Log(_fs);
            }
            // Flushed on each tick so the file holds every entry written so far while logging
            // continues.
            _fs.Flush();
        }

    }
}
}
