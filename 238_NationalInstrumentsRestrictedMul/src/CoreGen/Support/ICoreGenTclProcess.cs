namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// This is a wrapper for the Coregen Tcl shell.  This is intended to be a thin wrapper that can be instantiated with a strongly typed parameter.  This class lifecycle is managed by the CoreGenTclSession.
    /// </summary>
    internal interface ICoreGenTclProcess
    {
        /// <summary>
        /// Sends one command string and returns the shell's reply as text.
        /// </summary>
        string SendCommand(string command);
        void Shutdown(bool keepLogFiles);
        void Start();
        bool IsConnected { get; }
    }
}
