using System;
using System.Runtime.Serialization;
using NationalInstruments.Restricted;
namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// Contains the quality and server error of the data for a network variable. 
    /// </summary>
    [Serializable]
    internal class ServerDataInformation : ISerializable
    {
        /// <summary>
        /// Keys in the serialization info for the stored fields.
        /// </summary>
        private const string TimeStampKey = "TimeStamp";
        /// <summary>
        /// These keys are stored in serialized data, so renaming any of them breaks reading data
        /// written earlier.
        /// </summary>
        private const string HasTimeStampKey = "HasTimeStamp";
        private const string QualityKey = "Quality";
        private const string HasQualityKey = "HasQuality";
        private const string IsQualityGoodKey = "IsQualityGood";
        private const string ServerErrorKey = "ServerError";
        private const string HasServerErrorKey = "HasServerError";

        /// <summary>
        /// Each Has flag tells whether its paired value came from the data. When a flag is false,
        /// the value is a placeholder such as MinValue, Good or 0.
        /// </summary>
        private DateTime _timeStamp;
        private bool _hasTimeStamp;
        private NetworkVariableDataQualities _quality;
        private bool _hasQuality;
        private bool _isQualityGood;
        private uint _serverError;
        private bool _hasServerError;

        /// <summary>
        /// The parameter order is quality, isQualityGood, then hasQuality, which differs from the
        /// field order. Callers must keep the goodness flag before the presence flag.
        /// </summary>
        private ServerDataInformation(DateTime timeStamp, bool hasTimeStamp, NetworkVariableDataQualities newQuality, bool isQualityGood, bool hasQuality, uint serverError, bool hasServerError)
        {
            _timeStamp = timeStamp;
            _hasTimeStamp = hasTimeStamp;
            _quality = newQuality;
            _isQualityGood = isQualityGood;
            _hasQuality = hasQuality;
            _serverError = serverError;
            _hasServerError = hasServerError;
        }
        /// <summary>
        /// Serialization constructor. It must read exactly the keys and types that GetObjectData
        /// writes.
        /// </summary>
        private ServerDataInformation(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            _timeStamp = info.GetDateTime(TimeStampKey);
            _hasTimeStamp = info.GetBoolean(HasTimeStampKey);
            // Quality is stored as the enum type rather than as an integer, so it is read back
            // with GetValue and a cast.
            _quality = (NetworkVariableDataQualities)(info.GetValue(QualityKey, typeof(NetworkVariableDataQualities)));
            _hasQuality = info.GetBoolean(HasQualityKey);
            _isQualityGood = info.GetBoolean(IsQualityGoodKey);
            _serverError = info.GetUInt32(ServerErrorKey);
            _hasServerError = info.GetBoolean(HasServerErrorKey);
        }

        /// <summary>
        /// Explicit implementation, so it is reached only through ISerializable by a formatter.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            info.AddValue(TimeStampKey, _timeStamp);
            info.AddValue(HasTimeStampKey, _hasTimeStamp);

            info.AddValue(QualityKey, _quality);
            info.AddValue(HasQualityKey, _hasQuality);
            info.AddValue(IsQualityGoodKey, _isQualityGood);

            info.AddValue(ServerErrorKey, _serverError);
            info.AddValue(HasServerErrorKey, _hasServerError);
        }

        public static ServerDataInformation FromData(DataHandle data)
        {
            // These starting values remain if a getter leaves its argument unchanged.
            NetworkVariableDataQualities quality = NetworkVariableDataQualities.Good;
            bool goodQuality = false;
            long timeStamp = 0;
            uint serverError = 0;

            // All three statuses are kept before any is checked, because each one also sets a Has
            // flag: a status of 1 marks that value as absent.
            int hrTimeStamp = NetworkVariableDll.CNVGetDataUTCTimestamp(data, ref timeStamp);
            int hrQuality = NetworkVariableDll.CNVGetDataQuality(data, ref quality);
            int hrServerError = NetworkVariableDll.CNVGetDataServerError(data, ref serverError);

            ExceptionBuilder.CheckErrorAndThrow(hrTimeStamp);
            ExceptionBuilder.CheckErrorAndThrow(hrQuality);
            ExceptionBuilder.CheckErrorAndThrow(hrServerError);

            // Whether a quality counts as good is decided by the native library, not by comparing
            // enum values here.
            ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCheckDataQuality(quality, ref goodQuality));

            // The timestamp counts 100-nanosecond ticks from the FILETIME epoch, so 10,000,000 is
            // one second after it. A negative value makes FromFileTimeUtc throw
            // ArgumentOutOfRangeException.
            return new ServerDataInformation(
                DateTime.FromFileTimeUtc(timeStamp), hrTimeStamp != 1,
                quality, goodQuality, hrQuality != 1,
                serverError, hrServerError != 1
            );
        }
        /// <summary>
        /// Returns a new instance on each access. It has no timestamp, no server error, and no
        /// quality reported, yet quality is treated as good.
        /// </summary>
        public static ServerDataInformation Default
        {
            get
            {
                return new ServerDataInformation(DateTime.MinValue, false,
                    NetworkVariableDataQualities.Good, true /* good */, false,
                    0, false
                );
            }
        }
        /// <summary>
        /// Unlike Default, quality is marked present with Disconnected and not good, so consumers
        /// see a definite bad quality rather than a missing one.
        /// </summary>
        public static ServerDataInformation Unconnected
        {
            get
            {
                return new ServerDataInformation(DateTime.MinValue, false,
                    NetworkVariableDataQualities.Disconnected, false /* not good */, true,
                    0, false
                );
            }
        }
        /// <summary>
        /// Gets a value indicating whether the item timestamp is defined or not.
        /// </summary>
        /// <value>
        /// True if timestamp exists.
        /// </value>
        public bool HasTimeStamp
        {
            get
            {
                return _hasTimeStamp;
            }
        }
        /// <summary>
        /// Gets the timestamp of when the item was last updated.
        /// </summary>
        /// <value>
        /// The timestamp of when the item was last updated.
        /// </value>
        public DateTime TimeStamp
        {
            get
            {
                return _timeStamp;
            }
        }
        /// <summary>
        /// Gets a value indicating whether the item quality is defined or not.
        /// </summary>
        /// <value>
        /// True if quality exists.
        /// </value>
        public bool HasQuality
        {
            get
            {
                return _hasQuality;
            }
        }
        /// <summary>
		/// Gets the quality of the value of the item. Quality is a measure of whether the value can be considered accurate.
        /// </summary>
        public NetworkVariableDataQualities Quality
        {
            get
            {
                return _quality;
            }
        }
        /// <summary>
		/// Gets a value indicating whether the quality of the value of the item can be considered good.
        /// </summary>
        public bool IsQualityGood
        {
            get
            {
                return _isQualityGood;
            }
        }
        /// <summary>
		/// Gets a value indicating whether the server error is defined or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the server error exists; otherwise, <c>false</c>.
        /// </value>
        public bool HasServerError
        {
            get
            {
                return _hasServerError;
            }
        }
		/// <summary>
		/// Gets the server error returned by the network variable engine for the associated item. 
		/// </summary>
		/// <value>
		/// The server error.
		/// </value>
		public uint ServerError
        {
            get
            {
                return _serverError;
            }
        }
    }
}
