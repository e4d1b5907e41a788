namespace NationalInstruments.SystemApi {


  /// <summary>
  /// First four values name advertised mDNS services; values four through seven are local services;
  /// later values appended.
  /// </summary>
  public enum ServiceType : uint {
     
    mDnsNiTcp = 0x00,
     
    mDnsNiRealtime = 0x01,
     
    mDnsNorvoLin = 0x02,
     
    mDnsNiHttp = 0x03,


    LocalSystem = 0x04,

    LocalNetInterface = 0x05,

    LocalTimeKeeper = 0x06,

    LocalTimeSource = 0x07,

    mDnsLxi = 0x08,

    LocalFpga = 0x09,

    CfpRtPlatformRole = 0x0A,

    // The Thunderbolt service a host port offers, which 311's MXI discovery looks for (a plain value, appended).
    Thunderbolt = 0x0B,

    // The first service of a module that can be a PXI system controller, named by 406's bag tests (a plain value, appended).
    ComputerServer,

    // The service a DAQ network device offers, which 368's DAQ network device helpers look for (a plain value, appended).
    DaqNetworkDevice,
  }
}
