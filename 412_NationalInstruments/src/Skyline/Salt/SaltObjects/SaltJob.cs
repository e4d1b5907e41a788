/*
 * Plain data classes that Newtonsoft.Json maps to and from JSON objects with the camelCase keys
 * named in each JsonProperty; SaltJob nests a SaltJobConfig under "configuration" and a
 * SaltJobResult under "result". They hold no logic, so a key absent from the JSON leaves its
 * property at the type default, such as null or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    public class SaltJob
    {
        /// <summary>
        /// Newtonsoft.Json calls this empty constructor and then assigns each property from its
        /// matching key.
        /// </summary>
        [JsonConstructor]
        public SaltJob()
        {

        }

        [JsonProperty("jobId")]
        public String JobId { get; set; }

        [JsonProperty("minionId")]
        public String MinionId { get; set; }

        [JsonProperty("createdTimestamp")]
        public DateTime CreatedTimestamp { get; set; }

        [JsonProperty("lastUpdatedTimestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }

        [JsonProperty("state")]
        public JobState State { get; set; }

        /// <summary>
        /// Kept as raw text, so its JSON content is not parsed into objects when the job is read.
        /// </summary>
        [JsonProperty("metadataJson")]
        public String MetadataJson { get; set; }

        [JsonProperty("configuration")]
        public SaltJobConfig Configuration { get; set; }

        [JsonProperty("result")]
        public SaltJobResult Result { get; set; } 
    }

    public class SaltJobResult
    {
        [JsonConstructor]
        public SaltJobResult()
        {

        }

        [JsonProperty("jobId")]
        public String JobId { get; set; }

        [JsonProperty("minionId")]
        public String MinionId { get; set; }

        /// <summary>
        /// ReturnCode, ReturnData and Success are three separate lists; nothing here keeps their
        /// lengths matched.
        /// </summary>
        [JsonProperty("returnCode")]
        public List<Int32> ReturnCode { get; set; }

        [JsonProperty("returnData")]
        public List<String> ReturnData { get; set; }

        [JsonProperty("success")]
        public List<Boolean> Success { get; set; } 
    }

    public class SaltJobConfig
    {
        [JsonConstructor]
        public SaltJobConfig()
        {}

        [JsonProperty("user")]
        public String User { get; set; }

        [JsonProperty("target")]
        public List<String> Target { get; set; }

        [JsonProperty("function")]
        public List<String> Function { get; set; }

        [JsonProperty("functionArgumentsJson")]
        public String FunctionArgumentsJson { get; set; } 
    }
}
