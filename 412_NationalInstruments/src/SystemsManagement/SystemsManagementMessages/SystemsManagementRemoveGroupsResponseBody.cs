namespace NationalInstruments.SystemsManagement.SystemsManagementMessages;


using System.Collections.Generic;
using System.ComponentModel.Composition;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.SystemsManagement.MessageObjects;

/// <summary>
/// Remove Groups response data model
/// </summary>
public class SystemsManagementRemoveGroupsResponseBody
{
 /// <summary>
 /// status code
 /// </summary>
 [JsonProperty(PropertyName = "status_code")]
 public int StatusCode { get; set; }

 /// <summary>
 /// result
 /// </summary>
 [JsonProperty(PropertyName = "result")]
 public List<RemoveGroupsResponseData> Result { get; set; }

}
