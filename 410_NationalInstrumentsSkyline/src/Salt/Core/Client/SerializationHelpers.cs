/*
 * Turns a job entry into the key-value request body for an asynchronous local Salt call that
 * targets an explicit list of minions.
 */
namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

    /// <summary>
    /// Static class with helper Serialization functions.
    /// </summary>
    public static class SerializationHelpers
    {
        /// <summary>
        /// Serialize a job.
        /// </summary>
        /// <param name="job">The job entry to serialize.</param>
        /// <returns>Serialized job entry.</returns>
        internal static Dictionary<string, object> SerializeJob(JobEntry job)
        {
            // When no arguments are given, one empty argument list is made per function, so Fun
            // ["a","b"] gives [[], []].
            List<List<object>> args = job.Config.Arg ?? job.Config.Fun
                .Select(f => new List<object>()).ToList();
            List<List<object>> copyArg = new List<List<object>>();

            // Null argument lists are replaced with empty ones so that each function gets a list;
            // non-null inner lists are shared, not copied.
            foreach (var arg in args)
            {
                if (arg == null)
                {
                    copyArg.Add(new List<object>());
                }
                else
                {
                    copyArg.Add(arg);
                }
            }

            var obj = new Dictionary<string, object>();
            obj.Add("client", "local_async");
            obj.Add("jid", job.Jid);
            obj.Add("tgt", job.Config.Tgt);
            obj.Add("tgt_type", "list");
            obj["fun"] = job.Config.Fun;
            obj["arg"] = copyArg;
            obj["metadata"] = job.Metadata;

            return obj;
        }
    }
}
