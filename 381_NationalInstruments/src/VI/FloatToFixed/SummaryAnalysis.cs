using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
  /// <summary>
  /// An implementation of INumericAnalysis that uses the specified IBitwiseSummary to aggregate the numbers into summaries.
  /// </summary>
  public sealed class SummaryAnalysis<T> : INumericAnalysis<T>, INotifyProgress where T : IBitwiseSummary, new()
  {
    private readonly Dictionary<int, T> _summaries;
    private long _numberOfDoubles;
    private int _percentage;
    private Stopwatch _stopwatch;
    
    /// <summary>
    /// -1 until Execute counts the expected doubles, so UpdateProgress reports 0% before then.
    /// </summary>
    private long _expectedNumberOfDoubles = -1;
    public SummaryAnalysis(INumericProfileDataSet dataSet)
    {
      DataSet = dataSet;
      _summaries = new Dictionary<int, T>(dataSet.TerminalCount);
      foreach (ushort terminalId in dataSet.TerminalSequentialIds)
      {
        _summaries.Add(terminalId, new T());
      }
    }

    /// <summary>
    /// Get encoded summary information that can be transferred across domains.
    /// </summary>
    public INumericProfileDataSet DataSet { get; private set; }
    
    /// <summary>
    /// Determines whether the summaries contain a summary for the specific terminal.
    /// </summary>
    /// <param name="nodeId">Node Id</param>
    /// <param name="terminalName">Terminal in terms of a well-known display name</param>
    /// <returns>True if a summary exists for node and terminal.</returns>
    public bool Contains(ContentId nodeId, string terminalName)
    {
      return Contains(new TerminalInformation(nodeId, terminalName));
    }

    /// <summary>
    /// Determines whether the summaries contain a summary for the specific terminal.
    /// </summary>
    /// <param name="terminalInformation">Node and terminal</param>
    /// <returns>True if a summary exists for node and terminal.</returns>
    public bool Contains(TerminalInformation terminalInformation)
    {
      // Both checks are needed, because a terminal known to the data set might have no summary.
      return DataSet.Contains(terminalInformation) && _summaries.ContainsKey(DataSet.GetTerminalSequentialId(terminalInformation));
    }

    /// <summary>
    /// Get the summary information for a particular terminal.
    /// </summary>
    /// <param name="nodeId">Node Id</param>
    /// <param name="terminalName">Terminal in terms of a well-known display name</param>
    /// <returns>Summary Information</returns>
    public T GetFor(ContentId nodeId, string terminalName)
    {
      return GetFor(new TerminalInformation(nodeId, terminalName));
    }

    /// <summary>
    /// Get the summary information for a particular terminal.
    /// </summary>
    /// <param name="terminalInformation">Node and terminal</param>
    /// <returns>Summary Information</returns>
    public T GetFor(TerminalInformation terminalInformation)
    {
      ushort terminalId = DataSet.GetTerminalSequentialId(terminalInformation);
      return _summaries[terminalId];
    }

    public bool IsComplete
    {
      get { return _percentage >= 100; }
    }

    public int ProgressPercentage
    {
      get { return _percentage; }
    }

    public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    private void OnProgressChanged(ProgressChangedEventArgs e)
    {
      EventHandler<ProgressChangedEventArgs> handler = ProgressChanged;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    public event EventHandler ProgressCompleted;
    private void OnProgressCompleted()
    {
      EventHandler handler = ProgressCompleted;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    public double TimeTakenInSeconds { get; private set; }

    /// <summary>
    /// Example: 250 of 1000 doubles gives 25%. Events fire only when the percentage changes, but
    /// completion is raised on every call at or above 100%.
    /// </summary>
    private void UpdateProgress()
    {
      int percentage = 0;
      if (_expectedNumberOfDoubles > 0)
      {
        percentage = Convert.ToInt32((100 * _numberOfDoubles) / (_expectedNumberOfDoubles));
      }
      else if (_expectedNumberOfDoubles == 0)
      {
        // With no expected data, the run is complete at once.
        percentage = _numberOfDoubles >= 0 ? 100 : -100;
      }

      if (percentage != _percentage)
      {
        TimeTakenInSeconds = _stopwatch.Elapsed.TotalSeconds;
        _percentage = percentage;
        OnProgressChanged(new ProgressChangedEventArgs(percentage, null));
      }
      if (IsComplete)
      {
        _stopwatch.Stop();
        OnProgressCompleted();
      }
    }

    public void Execute(CancellationToken cancellationToken)
    {
      // don't rerun computation if already complete.
      if (IsComplete)
      {
        // When already complete, this fires completion again for new listeners without adding data
        // a second time.
        UpdateProgress();
        return;
      }

      cancellationToken.ThrowIfCancellationRequested();

      _stopwatch = new Stopwatch();
      _stopwatch.Start();

      long totalNumberOfDoubles = 0;
      foreach (ushort terminalId in DataSet.TerminalSequentialIds)
      {
        cancellationToken.ThrowIfCancellationRequested();

        T summaryInformation;
        if (_summaries.TryGetValue(terminalId, out summaryInformation))
        {
          summaryInformation = new T();
          _summaries[terminalId] = summaryInformation;
          long numberOfDoublesForTerminal = DataSet.CountOfDoublesFor(terminalId);
          // Each summary is told how many values to expect before any are added.
          summaryInformation.ExpectedNumberOfValues = numberOfDoublesForTerminal;
          totalNumberOfDoubles += numberOfDoublesForTerminal;
          
          cancellationToken.ThrowIfCancellationRequested();
        }
      }
      _expectedNumberOfDoubles = totalNumberOfDoubles;
      _numberOfDoubles = 0;

      cancellationToken.ThrowIfCancellationRequested();

      // avoid infamous divide by zero
      UpdateProgress();

      foreach (var dataForTerminal in DataSet.EnumerateByGroup(cancellationToken))
      {
        cancellationToken.ThrowIfCancellationRequested();

        // Records are grouped by record ID; records for terminals without a summary are skipped
        // but still trigger a progress update.
        var terminalId = dataForTerminal.Id.TerminalSequentialId;
        T summaryInformation;
        if (_summaries.TryGetValue(terminalId, out summaryInformation))
        {
          foreach (var datum in dataForTerminal.Data(cancellationToken))
          {
            summaryInformation.Add(datum);
            _numberOfDoubles++;
          }
        }
        UpdateProgress();
      }

      if (_stopwatch.IsRunning)
      {
        TimeTakenInSeconds = _stopwatch.Elapsed.TotalSeconds;
        _stopwatch.Stop();
      }
    }
  }
}
