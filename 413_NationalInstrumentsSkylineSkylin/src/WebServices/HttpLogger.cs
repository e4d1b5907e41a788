/*
 * Sends HTTP service log calls to a child trace logger named "Http". Requests, responses, status
 * and verbose messages each go to their own trace point, and errors go straight to the logger's
 * Error method. Create builds the logger from the message service's trace logger. If making the
 * child logger throws InvalidOperationException, Create returns the NullHttpLogger singleton,
 * which discards every call, so the caller still gets an IHttpLogger.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Logs events of the IHTTPService.
  /// </summary>
  internal sealed class HttpLogger : IHttpLogger
  {
    private readonly ITraceLogger _logger;
    private readonly TracePoint _traceRequests;
    private readonly TracePoint _traceResponses;
    private readonly TracePoint _traceStatus;
    private readonly TracePoint _traceVerbose;

    /// <summary>
    /// The four trace points are made once here and reused by every log call. Each message is then
    /// filtered by whether its trace point is enabled.
    /// </summary>
    private HttpLogger(ITraceLogger logger)
    {
      _logger = logger;
      _traceRequests = _logger.MakeTracePoint("Requests");
      _traceResponses = _logger.MakeTracePoint("Responses");
      _traceStatus = _logger.MakeTracePoint("Status");
      _traceVerbose = _logger.MakeTracePoint("Verbose");
    }

    /// <summary>
    /// Only InvalidOperationException falls back to the discarding logger. Any other exception from
    /// MakeChildLogger reaches the caller.
    /// </summary>
    public static IHttpLogger Create(MessageService messageService)
    {
      try
      {
        return new HttpLogger(messageService.TraceLogger.MakeChildLogger("Http"));
      }
      catch (InvalidOperationException)
      {
        return NullHttpLogger.Instance;
      }
    }

    /// <inheritdoc />
    public void LogError(string message)
    {
      _logger.Error(message);
    }

    /// <inheritdoc />
    public void LogError(string format, params object[] args)
    {
      _logger.Error(format, args);
    }

    /// <inheritdoc />
    public void LogRequest(string format, params object[] args)
    {
      _logger.Log(_traceRequests, format, args);
    }

    /// <inheritdoc />
    public void LogResponse(string format, params object[] args)
    {
      _logger.Log(_traceResponses, format, args);
    }

    /// <inheritdoc />
    public void LogResponseException(string message, Exception ex)
    {
      // With verbose tracing enabled, the exception's full text (ex converted to a string) goes to
      // the Verbose trace point. Otherwise only ex.Message goes to the Responses trace point. In
      // both cases the exception text is appended directly to message with no separator.
      if (_traceVerbose.IsEnabled)
      {
        _logger.Log(_traceVerbose, message + ex);
      }
      else
      {
        _logger.Log(_traceResponses, message + ex.Message);
      }
    }

    /// <inheritdoc />
    public void LogStatus(string message)
    {
      _logger.Log(_traceStatus, message);
    }

    /// <inheritdoc />
    public void LogVerbose(string format, params object[] args)
    {
      _logger.Log(_traceVerbose, format, args);
    }
  }

  /// <summary>
  /// Recorder of HTTP client and server activity that discards its data.
  /// </summary>
  internal class NullHttpLogger : IHttpLogger
  {
    /// <summary>
    /// Singleton instance of the NullHttpLogger.
    /// </summary>
    public static readonly IHttpLogger Instance = new NullHttpLogger();

    /// <inheritdoc/>
    void IHttpLogger.LogError(string message)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogError(string format, params object[] args)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogRequest(string format, params object[] args)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogResponse(string format, params object[] args)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogResponseException(string message, Exception ex)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogStatus(string message)
    {
    }

    /// <inheritdoc/>
    void IHttpLogger.LogVerbose(string format, params object[] args)
    {
    }
  }
}
