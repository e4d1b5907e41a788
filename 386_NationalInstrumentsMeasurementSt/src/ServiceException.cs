using System;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// Represents the errors thrown by Measurement Studio services.
    /// </summary>
    [Serializable]
    public class ServiceException : MStudioException
    {
        /// <summary>
        /// Creates a new ServiceException.
        /// @cnstrct
        /// </summary>
        /// <param name="service">The service that cannot be found.</param>
        /// <param name="suggestion">A suggestion to fix this exception.</param>
        /// <param name="errorType">The type of error for this exception.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="service" /> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="suggestion" /> is empty.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="errorType" /> is not a member of <see cref="NationalInstruments.MeasurementStudio.Interfaces80.ErrorType" />.</exception>
        public ServiceException(Type service, string suggestion, ErrorType errorType) :
            base(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.ServiceException, service), suggestion, errorType)
        {
            ParameterCheck.ValidateNotNull(service, "service");
            // A null suggestion throws ArgumentNullException here, not ArgumentException.
            ParameterCheck.ValidateNotEmpty(suggestion, "suggestion");
            // Only defined ErrorType members are accepted.
            ParameterCheck.ValidateEnum(errorType, "errorType");
        }
    }
}
