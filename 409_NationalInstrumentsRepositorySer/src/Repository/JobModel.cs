/*
 * Stored record of a job, updated from a JobResult and converted to the message Job.
 * ProcessJobResult first sets ResourceIds according to the result's type, then Status, then Error.
 * ToJob derives the single ResourceId through GetResourceId and converts the nested ErrorModel
 * tree into ErrorEntry objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    [BsonIgnoreExtraElements]
    public class JobModel
    {
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }
        public string OrgId { get; set; }
        public JobOperation Operation { get; set; }
        public JobStatus Status { get; set; }
        public ErrorModel Error { get; set; }
        public DateTime Created { get; set; }
        public List<string> ResourceIds { get; set; }
        public JobReturnType ReturnType { get; set; }

        /// <summary>
        /// Yields an id only when there is exactly one. A null list, an empty list or several ids
        /// give an empty string; for example ["a","b"] gives "".
        /// </summary>
        public string GetResourceId()
        {
            return ResourceIds is not null && ResourceIds.Count == 1
                ? ResourceIds.First()
                : string.Empty;
        }

        public Job ToJob()
        {
            return new Job
            {
                Id = Id,
                Operation = Operation,
                Status = Status,
                Error = Error is null ? null : ToErrorEntry(Error),
                Created = Created,
                ResourceId = GetResourceId(),
                ResourceIds = ResourceIds,
                ReturnType = ReturnType
            };
        }

        /// <summary>
        /// Recurses over InnerErrors, which must be non-null at every level. Code and
        /// MessageBusError are not carried into the entry.
        /// </summary>
        public ErrorEntry ToErrorEntry(ErrorModel error)
        {
            return new ErrorEntry
            {
                Name = error.Name,
                Message = error.Message,
                Args = error.Args,
                InnerErrors = error.InnerErrors.Select(t => ToErrorEntry(t)).ToList()
            };
        }

        /// <summary>
        /// Type checks run in order. A result of another type, or one whose resource is null,
        /// leaves ResourceIds as it was. result must not be null, because its flags are read below.
        /// </summary>
        public void ProcessJobResult(JobResult result)
        {
            if (result is PackageJobResult packageJobResult)
            {
                if (packageJobResult.Package != null)
                {
                    ResourceIds = new List<string> { packageJobResult.Package.Id };
                }
            }
            else if (result is UpdateDescriptorJobResult updateDescriptorJobResult)
            {
                if (updateDescriptorJobResult.DescriptorList != null)
                {
                    ResourceIds = new List<string> { updateDescriptorJobResult.DescriptorList.Id };
                }
            }
            else if (result is FeedJobResult feedJobResult)
            {
                if (feedJobResult.Feed != null)
                {
                    ResourceIds = new List<string> { feedJobResult.Feed.Id };
                }
            }
            else if (result is FeedsJobResult feedsJobResult)
            {
                if (feedsJobResult.Feeds != null)
                {
                    // Produces one id per feed; a null feed yields a null id in the list.
                    ResourceIds = feedsJobResult.Feeds?.Select(t => t?.Id)?.ToList();
                }
            }

            // Partial completion takes precedence over HasError, so a result with both flags keeps
            // its resource ids and gets CompletedWithError.
            if (result.CompletedPartially)
            {
                Status = JobStatus.CompletedWithError;
            }
            else if (result.HasError)
            {
                Status = JobStatus.Failed;
                // A failed job reports no resources, so any ids set above are cleared.
                ResourceIds = null;
            }
            else
            {
                Status = JobStatus.Succeeded;
            }

            // Error is only replaced when the result carries one; otherwise an earlier Error
            // stays.
            if (result.ErrorMessage != null)
            {
                Error = result.ErrorMessage;
            }
        }
    }
}
