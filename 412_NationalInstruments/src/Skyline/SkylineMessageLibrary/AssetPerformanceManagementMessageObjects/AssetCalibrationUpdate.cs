/*
 * Carries a calibration change for one asset as a plain settable object that Json.NET fills
 * through the parameterless constructor. It has no JsonProperty attributes, so its JSON keys are
 * the property names unless the serializer's settings rename them.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
        public class AssetCalibrationUpdate
        {
            [JsonConstructor] public AssetCalibrationUpdate()
            {
            }
            public string AssetIdentifier { get; set; }
            public string AssetName { get; set; }
            public string SystemName { get; set; }
            public string MinionId { get; set; }
            public Dictionary<string, string> Properties { get; set; }
            public List<string> Keywords { get; set; }
            /// <summary>
            /// This is not nullable, so a payload without this date leaves DateTime.MinValue.
            /// </summary>
            public DateTime NextRecommendedExternalCalibrationDate { get; set; }
            public CalibrationStatus CalibrationStatus { get; set; }
            public string Workspace { get; set; }
        }
    }
