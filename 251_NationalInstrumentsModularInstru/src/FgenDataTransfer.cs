using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>Provides access to data transfer attributes for local memory waveforms and advanced sequences and scripts.</summary>
    public sealed class FgenDataTransfer : FgenSubObject
    {
        internal FgenDataTransfer(DrateMex session)
            : base(session)
        {
        }

        #region DataTransferBlockSize

        /// <summary>Gets the number of samples to transfer in a block of data. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</summary>
        /// <returns>Returns the number of samples to transfer in a block of data. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</returns>
        public int BlockSize
        {
            get
            {
                // BlockSize counts samples, while FileTransferBlockSize counts bytes; they are
                // separate attributes and nothing here converts one into the other.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DataTransferBlockSize);
            }
            set
            {
                // The value is forwarded without a range check; zero or negative sizes are left to
                // the driver.
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DataTransferBlockSize, value);
            }
        }

        #endregion

        #region FileTransferBlockSize


        /// <summary>Gets the number of bytes to transfer for each block.</summary>
        /// <returns>Returns the number of bytes to transfer for each block.</returns>
        public int FileTransferBlockSize
        {
            get
            {
                // Each getter and setter takes the session lock on its own, so a group of transfer
                // settings is not applied atomically.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.FileTransferBlockSize);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.FileTransferBlockSize, value);
            }
        }

        #endregion

        #region DataTransferMaximumBandwidth

        /// <summary>Gets the maximum bandwidth the specified method uses. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</summary>
        /// <returns>Returns the maximum bandwidth the specified method uses. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</returns>
        public double MaximumBandwidth
        {
            get
            {
                // A double, unlike the other transfer settings here, which are integers.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeDouble(String.Empty, FgenPropertyId.DataTransferMaximumBandwidth);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeDouble(String.Empty, FgenPropertyId.DataTransferMaximumBandwidth, value);
            }
        }

        #endregion

        #region DataTransferMaximumInFlightReads

        /// <summary>Gets the maximum number of in-flight DMAouts. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</summary>
        /// <returns>Returns the maximum number of in-flight DMAouts. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</returns>
        public int MaximumInFlightReads
        {
            get
            {
                // Counts outstanding DMA reads, not bytes or samples.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DataTransferMaximumInFlightReads);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DataTransferMaximumInFlightReads, value);
            }
        }

        #endregion

        #region DataTransferPreferredPacketSize

        /// <summary>Gets the preferred packet size in bytes per DMA read. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</summary>
        /// <returns>Returns the preferred packet size in bytes per DMA read. The API returns this value when you call Create Waveform API or Premier only: Write Named Waveform API.</returns>
        public int PreferredPacketSize
        {
            get
            {
                // Bytes per DMA read; compare BlockSize, which counts samples.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeInt32(String.Empty, FgenPropertyId.DataTransferPreferredPacketSize);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeInt32(String.Empty, FgenPropertyId.DataTransferPreferredPacketSize, value);
            }
        } 

        #endregion
    }
}
