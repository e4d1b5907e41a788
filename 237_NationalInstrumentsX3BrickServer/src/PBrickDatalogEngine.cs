/*
 * Runs a datalog session against a device. StartDataLogSession stops any previous reader thread,
 * has the device resolve the log file path through a direct command, and in basic mode starts a
 * background thread. That thread polls until the file opens, checks two text header lines, then
 * reads binary rows and posts one DataLogSessionDataResponse per row to PingBuffer, ending with a
 * StopDataLogSessionResponse. ReadPBrickFileThreadEvent is the shared stop signal:
 * StopDataLogSession and Dispose set it, and the thread checks it between reads. Device commands
 * are sent under a lock on the CasperDevice object.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.Casper;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    public class PBrickDatalogEngine : IDisposable
    {
        public bool IsOMode { get; set; }
        /// <summary>
        /// Port configurations for the current session; each binary row holds a timer column
        /// followed by one column per entry, in this list's order.
        /// </summary>
        IList <DataLogPortConfigInfo> _oscilloscopeModePortConfigList = new List<DataLogPortConfigInfo>();

        /// <summary>
        /// Milliseconds added to the sampling period to form the timeout.
        /// </summary>
        private const int TimeOutPeriodWiggleRoom = 3000;
        
        private CasperDevice _casperDevice;
        private PBrickFileStream _pbrickFileStream;
        private DatalogFileReader _datalogFileReader;

        private Thread _readPBrickFileThread;
        internal readonly ManualResetEventSlim ReadPBrickFileThreadEvent = new ManualResetEventSlim(false);

        private string _resolvedLogFilePath = string.Empty;
        private String _currentDeploymentFolderName;
        private String _logFileBaseName;
        /// <summary>
        /// Used both as the file stream's read timeout and as the limit for joining the reader
        /// thread, in milliseconds.
        /// </summary>
        private int _timeOutPeriod = TimeOutPeriodWiggleRoom;

        public PBrickDatalogEngine(CasperDevice casperDevice)
        {
            this._casperDevice = casperDevice;
        }


        /// <summary>
        /// Returns the resolved path with Error set when the device gave no usable name; only the
        /// non-high-frequency mode starts a reader thread here.
        /// </summary>
        public HighRateDatalogSessionInfo StartDataLogSession(IList<DataLogPortConfigInfo> portSensorPairs, string deploymentFolderName, string logFileBaseName, double samplingRate, bool isHighFrequencyRate)
        {
            // Inputs:
            //     portSensorPairs: A list of the ports on the EV3 and their configurations.
            //     deploymentFolderName: The file system deployment folder name that contains the datalogging file
            //     logFileBaseName: Logging file name
            //     samplingRate: The sampling period in seconds, used to derive the read timeout
            _currentDeploymentFolderName = deploymentFolderName;
            _logFileBaseName = logFileBaseName;

            // Example: samplingRate 0.25 gives ceil(250) = 250, so the timeout becomes 3250 ms.
            int timeOutPeriod = (int)Math.Ceiling((samplingRate * 1000));
            this._timeOutPeriod = timeOutPeriod + TimeOutPeriodWiggleRoom; // we give an extra three seconds for read/write to be slow;

            //Remove any outstanding signals
            ReadPBrickFileThreadEvent.Set();

            // The event was set first so the previous thread leaves its loops; the field is copied
            // because that thread sets it to null in its finally block.
            Thread pbrickFileThread = this._readPBrickFileThread;
            
            if (pbrickFileThread != null && !pbrickFileThread.Join(this._timeOutPeriod)) 
            {
                //Datalogging thread is in violation!!!
                X3Log.DebugLog.WriteLine("PBrickFileThread failed to join and is being aborted.");
                // Reached only when the old thread did not finish within the timeout.
                pbrickFileThread.Abort();
            }

            // Cleared before the new thread starts; if it stayed set, the new thread would skip
            // both loops and stop at once.
            ReadPBrickFileThreadEvent.Reset();
            _oscilloscopeModePortConfigList = portSensorPairs;
            // Resolved before the thread starts because the thread returns without reading when
            // the path is empty.
            _resolvedLogFilePath = DetermineLogFileName();

            if (string.IsNullOrEmpty(_resolvedLogFilePath))
            {
                return new HighRateDatalogSessionInfo { Error = true, ResolvedLogFilePath = _resolvedLogFilePath };
            }

            // In high-frequency mode no thread is started and the caller gets only the path.
            if (!isHighFrequencyRate)
            {
                //Basic mode
                this._readPBrickFileThread = new Thread(ReadPBrickLogFileThreadMain);
                this._readPBrickFileThread.Name = "ReadPBrickFileThread";
                this._readPBrickFileThread.IsBackground = true;
                this._readPBrickFileThread.Start();
            }

            return new HighRateDatalogSessionInfo { Error = false, ResolvedLogFilePath = _resolvedLogFilePath };
        }

        public void StopDataLogSession()
        {
            // Clears the flag and signals the reader thread to stop.
            IsOMode = false;
            ReadPBrickFileThreadEvent.Set();
        }

        /// <summary>
        /// Holds the device lock for the whole send and receive. On a DirectCommandResponse reply
        /// the name is the bytes after the first 14, up to the first zero byte, decoded as UTF-8;
        /// no reply or any other reply type yields String.Empty.
        /// </summary>
        private string DetermineLogFileName()
        {
            lock (this._casperDevice)
            {
                var name = _currentDeploymentFolderName + "/" + _logFileBaseName;
                var fileName = DirectCommandBuilder.ResolveLogFileName(name);

                var command = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 60, 0,
                    fileName);

                byte[] reply;
                bool gotReply = this._casperDevice.SendMessage(command, true).TryReceiveMessage(out reply);

                var logFileName = String.Empty;

                if (gotReply && reply[0] == (byte)CommandType.DirectCommandResponse)
                {
                    logFileName = Encoding.UTF8.GetString(reply.Skip(14).TakeWhile(c => c != 0).ToArray());
                }
                return logFileName;
            }
        }

        /// <summary>
        /// Returns the second reply byte as the existence flag (nonzero is true) and false when no
        /// reply arrives; any other reply type throws IOException. The lock covers only the
        /// exchange.
        /// </summary>
        private bool DoesFileExist(string logFileName)
        {
            var command = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 1, 0,
                DirectCommandBuilder.DoesFileExist(logFileName, 0));

            byte[] reply;
            bool gotReply;
            lock (this._casperDevice)
            {
                gotReply = this._casperDevice.SendMessage(command, true).TryReceiveMessage(out reply);
            }

            if (gotReply)
            {
                if (reply[0] == (byte)CommandType.DirectCommandResponse)
                    return Convert.ToBoolean(reply[1]);

                throw new IOException("DirectCommandResponseError while determining log file name");
            }
            return false;
        }

        private void ReadPBrickLogFileThreadMain()
        {
            // This return comes before the try, so no StopDataLogSessionResponse is posted in this
            // case.
            if (string.IsNullOrEmpty(_resolvedLogFilePath)) return;

            try
            {
                // Becomes true once both header lines have been read; after that each pass of the
                // main loop reads one binary row.
                bool isFirstLineBatch = false;
                int numberofPorts = 0;
                // Tries to open the file about every 100 ms until it opens or stop is signalled; a
                // State of 0 or an IOException leaves the stream null, so the loop retries.
                do
                {
                    try
                    {
                        this._pbrickFileStream = new PBrickFileStream(this._casperDevice, this._resolvedLogFilePath, FileAccess.Read);
                        if (_pbrickFileStream.State != 0)
                        {
                            this._pbrickFileStream.ReadTimeout = this._timeOutPeriod;
                            this._datalogFileReader = new DatalogFileReader(new BufferedStream(this._pbrickFileStream), Encoding.ASCII);
                        }
                        else
                        {
                            this._pbrickFileStream = null;
                        }
                    }
                    catch (IOException) //The file we are trying to open is not ready. So dont do anything.
                    {
                    }
                    //  We want to use a timeout based wait to make sure we can poll for the 'previous run stream is still open'.
                    try
                    {
                        // Returns early once the event is set, so stopping does not wait out the
                        // full 100 ms.
                        ReadPBrickFileThreadEvent.Wait(100);
                    }
                    catch (ObjectDisposedException ode)
                    {
                        X3Log.DebugLog.ReportError(ode, "ReadPBrickFileThreadEvent disposed incorrectly");
                        return;
                    }
                } while (this._pbrickFileStream == null && !ReadPBrickFileThreadEvent.IsSet);

                // Skipped entirely if the stop signal ended the open loop.
                while (!ReadPBrickFileThreadEvent.IsSet)
                {
                    try
                    {
                        if (isFirstLineBatch) // The header lines have already been processed
                        {
                            // Column 0 is the timer in milliseconds. Example: with two ports, a
                            // row of [1500, 12.5, 40] gives two points at X = 1.5, with Y 12.5 and
                            // 40.
                            numberofPorts = _oscilloscopeModePortConfigList.Count + 1; //extra one for the timer
                            double[] data = _datalogFileReader.ReadData(numberofPorts);
                            List<DataLogDataPoint> theData = new List<DataLogDataPoint>();

                            if (data != null)
                            {
                                int offset = 0;

                                foreach (DataLogPortConfigInfo portSensor in _oscilloscopeModePortConfigList)
                                {
                                    var dataPoint = new DataLogDataPoint();
                                    dataPoint.DataSetId = portSensor.DataSetId;
                                    dataPoint.X = data[0] / 1000.0;
                                    dataPoint.Y = data[offset + 1];
                                    theData.Add(dataPoint);
                                    offset++;
                                }
                                PingBuffer.AddResponse(new DataLogSessionDataResponse { Data = theData });
                                continue;
                            }
                            else
                            {
                                // A null row (end of data, truncation or two consecutive markers)
                                // ends the thread.
                                break;
                            }
                        }

                        bool exitWithError = false;

                        // First Line: Header column names (new in 2012 firmware)
                        string headerNames = _datalogFileReader.ReadLine();
                        if (headerNames != null)
                        {
                            // Columns are split on tabs; the parsed values are discarded, because
                            // the parses serve only as a format check.
                            string[] headerColumnNames = headerNames.Split('\t');
                            // Columns 1 to 5 of the first header line must parse as numbers; if
                            // fewer columns or non-numeric text, Parse throws and the catches below
                            // end the session.
                            double.Parse(headerColumnNames[1], CultureInfo.InvariantCulture);
                            double.Parse(headerColumnNames[2], CultureInfo.InvariantCulture);
                            double.Parse(headerColumnNames[3], CultureInfo.InvariantCulture);
                            double.Parse(headerColumnNames[4], CultureInfo.InvariantCulture);
                            double.Parse(headerColumnNames[5], CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            exitWithError = true;
                        }

                        //Second Line: Units (new in 2012 firmware)
                        string units = _datalogFileReader.ReadLine();
                        // The units line is only checked for presence; its text is not used.
                        if (units == null)
                        {
                            exitWithError = true;
                        }

                        if (!exitWithError)
                        {
                            isFirstLineBatch = true;
                        }                        
                        else
                        {
                            X3Log.DebugLog.WriteLine("Exiting Datalogging Thread: header error");
                            break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // Raised when a read exceeds the stream's ReadTimeout; this catch and each
                        // one below end the loop, leaving cleanup to the finally block.
                        X3Log.DebugLog.WriteLine("ZOMG TIMEOUT EXCEPTIONS");
                        break;
                    }
                    catch (EndOfStreamException)
                    {
                        X3Log.DebugLog.WriteLine("END OF STREAM EXCEPTION!!!!!!!!!!!!!!");
                        break;
                    }
                    catch (ObjectDisposedException)
                    {
                        // Raised if the stream or reader was disposed during a read; this ends the
                        // loop without logging.
                        break;
                    }
                    catch (NotSupportedException nse)
                    {
                        X3Log.DebugLog.WriteLine("{0}",nse.Message);
                        break;
                    }
                    catch (FormatException fe)
                    {
                        X3Log.DebugLog.WriteLine("Exiting Datalogging Thread: header error {0}", fe.Message);
                        break;
                    }
                    catch (IndexOutOfRangeException ie)
                    {
                        X3Log.DebugLog.WriteLine("Exiting Datalogging Thread: header error {0}", ie.Message);
                        break;
                    }

                    if (ReadPBrickFileThreadEvent.IsSet)
                    {
                        break;
                    }
                }

            }
            finally
            {
                // Runs on every exit once the try has started, including the return on a disposed
                // event. The stop response is therefore always posted there, and the cleared field
                // lets the next StartDataLogSession skip the join.
                ClosePBrickFileReadStuff();
                _readPBrickFileThread = null;
                PingBuffer.AddResponse(new StopDataLogSessionResponse());
            }
        }

        /// <summary>
        /// Closes the device-side handle and the stream, then the reader; the reader field keeps
        /// its reference.
        /// </summary>
        private void ClosePBrickFileReadStuff()
        {
            if (this._pbrickFileStream != null)
            {
                this._pbrickFileStream.CloseHandle();
                this._pbrickFileStream.Close();
                this._pbrickFileStream = null;
            }
            if (this._datalogFileReader != null)
            {
                this._datalogFileReader.Close();
            }
        }

        /// <summary>
        /// Writes the message to the console and also posts it to PingBuffer as an
        /// ErrorReportResponse.
        /// </summary>
        private static void ReportError(string message)
        {
            var text = "Error: EV3 Brick (datalogging) did not reply to " + message;
            Console.WriteLine(text);
            PingBuffer.AddResponse(new ErrorReportResponse { Message = text });
        }

        private bool _disposed;
        /// <summary>
        /// On the first call with disposing true, signals the thread and waits up to the timeout
        /// without aborting it, then disposes the stream, reader and event. Later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    ReadPBrickFileThreadEvent.Set();
                    var readPBrickFileThread = this._readPBrickFileThread;
                    if (readPBrickFileThread != null)
                        readPBrickFileThread.Join(this._timeOutPeriod);

                    if (this._pbrickFileStream != null)
                    {
                        this._pbrickFileStream.Dispose();
                        this._pbrickFileStream = null;
                    }

                    if (this._datalogFileReader != null)
                    {
                        _datalogFileReader.Dispose();
                        _datalogFileReader = null;
                    }
                    if (ReadPBrickFileThreadEvent != null)
                    {
                        this.ReadPBrickFileThreadEvent.Dispose();
                    }
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
