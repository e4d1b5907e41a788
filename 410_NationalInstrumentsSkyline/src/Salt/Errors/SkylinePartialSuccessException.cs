/*
 * An exception that records which items of a batch failed and which succeeded: ErrorEntries holds
 * values of T and SuccessEntries holds values of U, while the one-parameter subclass uses T for
 * both. Constructors that are not given sequences start them as empty lists, so the Add methods
 * can append right away.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Errors
{
    [Serializable]
    class SkylinePartialSuccessException<T, U> : SkylineBaseException
    {
        public SkylinePartialSuccessException()
        {
            ErrorEntries = new List<T>();
            SuccessEntries = new List<U>();
        }

        public SkylinePartialSuccessException(string message)
            : base(message)
        {
            ErrorEntries = new List<T>();
            SuccessEntries = new List<U>();
        }

        public SkylinePartialSuccessException(string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorEntries = new List<T>();
            SuccessEntries = new List<U>();
        }

        /// <summary>
        /// Success entries start empty, and the given sequence is kept as it is.
        /// </summary>
        public SkylinePartialSuccessException(IEnumerable<T> ids)
        {
            ErrorEntries = ids;
            SuccessEntries = new List<U>();
        }

        public SkylinePartialSuccessException(IEnumerable<T> errorIds, IEnumerable<U> successIds)
        {
            ErrorEntries = errorIds;
            SuccessEntries = successIds;
        }

        public IEnumerable<T> ErrorEntries { get; set; }
        public IEnumerable<U> SuccessEntries { get; set; }

        /// <summary>
        /// Replaces the sequence with a lazy Concat over the previous one, so repeated calls build
        /// a chain; a null ErrorEntries throws ArgumentNullException here.
        /// </summary>
        public void AddIdForInnerError(T errorId)
        {
            ErrorEntries = ErrorEntries.Concat(new[] { errorId });
        }

        public void AddIdForSuccess(U successId)
        {
            SuccessEntries = SuccessEntries.Concat(new[] { successId });
        }
    }

    /// <summary>
    /// Has no constructor that takes separate success ids, so success entries come only from
    /// AddIdForSuccess or the setter.
    /// </summary>
    [Serializable]
    class SkylinePartialSuccessException<T> : SkylinePartialSuccessException<T, T>
    {
        public SkylinePartialSuccessException(string message)
            : base(message)
        {
        }

        public SkylinePartialSuccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SkylinePartialSuccessException()
        {
        }

        public SkylinePartialSuccessException(IEnumerable<T> ids)
            : base(ids)
        {
        }
    }
}
