using System;

using NationalInstruments.NetworkVariable.Internal;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// A value of a network variable with the timestamp, quality and server error that the server sent with it.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    [Serializable]
    public class NetworkVariableData<TValue>
    {
        private readonly TValue value;
        private readonly bool hasValue;
        private readonly ServerDataInformation information;

        /// <summary>
        /// Initializes a new instance of the NetworkVariableData class with a value to write; it carries no timestamp,
        /// quality or server error.
        /// </summary>
        /// <param name="value">The value.</param>
        public NetworkVariableData(TValue value)
            : this(value, true, ServerDataInformation.Default)
        {
        }

        private NetworkVariableData(TValue value, bool hasValue, ServerDataInformation information)
        {
            this.value = value;
            this.hasValue = hasValue;
            this.information = information;
        }

        internal static NetworkVariableData<TValue> FromValidData(TValue value, ServerDataInformation information)
        {
            return new NetworkVariableData<TValue>(value, true, information);
        }

        internal static NetworkVariableData<TValue> FromEmptyData(ServerDataInformation information)
        {
            return new NetworkVariableData<TValue>(default(TValue), false, information);
        }

        /// <summary>
        /// Gets a value indicating whether the data holds a value.
        /// </summary>
        public bool HasValue
        {
            get { return hasValue; }
        }

        /// <summary>
        /// Returns the value.
        /// </summary>
        /// <exception cref="InvalidOperationException">The data holds no value.</exception>
        public TValue GetValue()
        {
            if (!hasValue)
            {
                throw ExceptionBuilder.NoValueInNetworkVariableData();
            }
            return value;
        }

        /// <summary>
        /// Gets a value indicating whether the data holds a timestamp.
        /// </summary>
        public bool HasTimeStamp
        {
            get { return information.HasTimeStamp; }
        }

        /// <summary>
        /// Returns the time, in UTC, at which the server last updated the value.
        /// </summary>
        /// <exception cref="InvalidOperationException">The data holds no timestamp.</exception>
        public DateTime GetTimeStamp()
        {
            if (!information.HasTimeStamp)
            {
                throw ExceptionBuilder.NoTimeStampInNetworkVariableData();
            }
            return information.TimeStamp;
        }

        /// <summary>
        /// Gets a value indicating whether the data holds a quality.
        /// </summary>
        public bool HasQuality
        {
            get { return information.HasQuality; }
        }

        /// <summary>
        /// Returns the quality of the value.
        /// </summary>
        /// <exception cref="InvalidOperationException">The data holds no quality.</exception>
        public NetworkVariableDataQualities GetQuality()
        {
            if (!information.HasQuality)
            {
                throw ExceptionBuilder.NoQualityInNetworkVariableData();
            }
            return information.Quality;
        }

        /// <summary>
        /// Gets a value indicating whether the quality of the value can be considered good.
        /// </summary>
        public bool IsQualityGood
        {
            get { return information.IsQualityGood; }
        }

        /// <summary>
        /// Gets a value indicating whether the data holds a server error.
        /// </summary>
        public bool HasServerError
        {
            get { return information.HasServerError; }
        }

        /// <summary>
        /// Returns the error that the server reported for the value.
        /// </summary>
        /// <exception cref="InvalidOperationException">The data holds no server error.</exception>
        [CLSCompliant(false)]
        public uint GetServerError()
        {
            if (!information.HasServerError)
            {
                throw ExceptionBuilder.NoServerErrorInNetworkVariableData();
            }
            return information.ServerError;
        }
    }
}
