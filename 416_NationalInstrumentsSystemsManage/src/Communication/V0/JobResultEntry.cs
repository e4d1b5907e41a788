using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class JobResultEntry : IEquatable<JobResultEntry>
    {
        public JobResultEntry()
        {
        }

        /// <summary>
        /// Fields are assigned, not cloned, so StatusCode and any reference held in Return are
        /// shared with the source.
        /// </summary>
        public JobResultEntry(JobResultEntry result)
        {
            Return = result.Return;
            Retcode = result.Retcode;
            Success = result.Success;
            StatusCode = result.StatusCode;
        }

        /// <summary>
        /// Output produced by the job's run
        /// </summary>
        [JsonPropertyName("return")]
        public object Return { get; set; }

        /// <summary>
        /// The status code returned by a system service
        /// </summary>
        [JsonPropertyName("status_code")]
        public List<int> StatusCode { get; set; }

        /// <summary>
        /// Job's process return code
        /// </summary>
        [JsonPropertyName("retcode")]
        public object Retcode { get; set; }

        /// <summary>
        /// Indicates if the job operation was successful
        /// </summary>
        [JsonPropertyName("success")]
        public object Success { get; set; }

        public override bool Equals(object obj) => Equals(obj as JobResultEntry);

        /// <summary>
        /// Return, Retcode and Success may be null. They compare with
        /// object.Equals, so a boxed int 0 does not equal a boxed long 0. StatusCode is ignored.
        /// </summary>
        public bool Equals(JobResultEntry other)
        {
            return other != null &&
                    object.Equals(Return, other.Return) &&
                    object.Equals(Retcode, other.Retcode) &&
                    object.Equals(Success, other.Success);
        }

        /// <summary>
        /// StatusCode is left out of the hash, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 162723743;
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Return);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Retcode);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Success);
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // With a single object argument, Join prints just that value. A null value prints as
            // an empty string. Return and StatusCode are not included.
            stringBuilder.Append(" retcode:").Append(string.Join(", ", Retcode));
            stringBuilder.Append(" success:").Append(string.Join(", ", Success));
            return stringBuilder.ToString();
        }
    }
}
