using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Required interface for communicating with a VI Virtual Machine device.
    /// </summary>
    public interface ITargetCommunication
    {
        /// <summary>
        /// Gets a value indicating whether the device is selected and connected or not.
        /// If the device selector is shut down, this returns false.
        /// </summary>
        bool IsDeviceSelected { get; }

        /// <summary>
        /// Gets a value indicating the Runtime Type on the connected device.
        /// If the device selector is shut down, this returns null.
        /// </summary>
        string RuntimeType { get; }

        /// <summary>
        /// Gets a value indicating the Name of the connected device.
        /// If the device selector is shut down, this returns null.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The data bytes are sent to the device under fileName; the same name is later used to
        /// start and stop it.
        /// </summary>
        void DownloadFile(string fileName, byte[] data);

        /// <summary>
        /// fileName must name a program already downloaded; topVIName selects its entry point.
        /// </summary>
        void StartProgram(string fileName, string topVIName);

        void StopProgram(string fileName);

        /// <summary>
        /// Raised by the device link when the target's status changes, independently of calls made
        /// here.
        /// </summary>
        event EventHandler<TargetStatusChangedEventArgs> OnTargetStatusChanged;

        /// <summary>
        /// Results arrive through the handler rather than a return value, so the read completes
        /// asynchronously.
        /// </summary>
        void ReadTargetMemory(int segment, int targetOffset, int count, bool isHandle, ReadCompletedEventHandler handler);

        /// <summary>
        /// Offset is relative to the given segment, the same addressing ReadTargetMemory uses.
        /// </summary>
        void WriteTargetMemory(int segment, int targetOffset, byte[] buffer);
    }
}
