/*
 * Enums sized to one byte tag remote panel update kinds, property value formats and request kinds;
 * each byte-backed enum keeps 0 for NONE.
 */
#pragma warning disable 1591

namespace NationalInstruments.Web.RemotePanel
{

using global::System;

public enum RemotePanelUpdateType : byte
{
  NONE = 0,
  SetPropertyValue = 1,
  GetPropertyValue = 2,
  BatchUpdate = 3,
  RootedBatchUpdate = 4,
  DataRequestReady = 5,
}

public enum AnyType : byte
{
  NONE = 0,
  UnknownTable = 1,
}

/// <summary>
/// Unlike the others, this enum is sbyte-backed and has no NONE, so a default value of 0 means
/// PropertyValueAsJson.
/// </summary>
public enum GetPropertyValueType : sbyte
{

  PropertyValueAsJson = 0,
  PropertyValueAsPackedData = 1,
}

public enum RemotePanelRequestType : byte
{
  NONE = 0,
  RemotePanelUpdateResponse = 1,
  RemotePanelRequestData = 2,
  RemotePanelControlChanged = 3,
  RemotePanelConnect = 4,
}

}

#pragma warning restore 1591
