/*
 * Holds an error in a form that can be stored with MongoDB and turned into an HTTP error response.
 * The constructors accept a single Error, an Error with a list of inner errors, a list of Errors,
 * or a list of existing models. Several errors are grouped under a multiple-errors code. The
 * source Error is kept in MessageBusError, which BsonIgnore keeps out of stored documents.
 * ToHttpError walks the InnerErrors tree recursively.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class ErrorModel
    {
        public string Name { get; set; }
        public int? Code { get; set; }
        public string Message { get; set; }
        public List<string> Args { get; set; }
        public List<ErrorModel> InnerErrors { get; set; }

        [BsonIgnore]
        public Error MessageBusError { get; private set; }

        /// <summary>
        /// Each inner Error becomes a flat model with an empty InnerErrors list; errors must not be
        /// null.
        /// </summary>
        public ErrorModel(Error error, IEnumerable<Error> errors) : this(error)
        {
            InnerErrors = errors.Select(t => new ErrorModel(t)).ToList();
        }

        /// <summary>
        /// Exactly one model is copied field by field, so no extra wrapper level appears and the
        /// result shares that model's Args and InnerErrors lists. Zero models or two or more get a
        /// multiple-errors wrapper whose InnerErrors is the whole list. For example, two models
        /// give a wrapper with two inner errors, and an empty input gives a wrapper with an empty
        /// list.
        /// </summary>
        public ErrorModel(IEnumerable<ErrorModel> errors)
        {
            var errorsList = errors.ToList();
            if (errorsList.Count == 1)
            {
                var error = errorsList.First();
                Name = error.Name;
                Code = error.Code;
                Message = error.Message;
                Args = error.Args;
                InnerErrors = error.InnerErrors;
                MessageBusError = error.MessageBusError;
            }
            else
            {
                var error = new Error(RepositoryServiceErrorCodes.RepositoryServiceMultipleErrors);
                Name = error.Code.ToString();
                Code = error.Code.NumericCode;
                Message = error.Info;
                Args = error.Args;
                MessageBusError = error;
                InnerErrors = errorsList;
            }
        }

        /// <summary>
        /// Always wraps, even when only one Error is passed.
        /// </summary>
        public ErrorModel(IEnumerable<Error> errors) : this(new Error(RepositoryServiceErrorCodes.RepositoryServiceMultipleErrors), errors) { }

        public ErrorModel(Error error)
        {
            Name = error.Code.ToString();
            Code = error.Code.NumericCode;
            Message = error.Info;
            // A null Args becomes an empty list, so consumers can enumerate it without a null
            // check.
            Args = error.Args ?? new List<string>();
            MessageBusError = error;
            InnerErrors = new List<ErrorModel>();
        }

        public HttpError ToHttpError()
        {
            // A null Code is passed to the builder as 0.
            var error = new ErrorBuilder(Name, Code ?? default, Message, Args);

            // Each inner model converts itself the same way, so a nested tree becomes nested HTTP
            // errors.
            if (InnerErrors != null)
            {
                error.WithInnerError(InnerErrors?.Select(e => e.ToHttpError()));
            }

            return error.Build();
        }

    }
}
