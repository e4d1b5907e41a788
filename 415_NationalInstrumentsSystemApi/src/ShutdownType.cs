/*
 * Plain unsigned shutdown causes, with Normal as zero.
 */
namespace NationalInstruments.SystemApi
{


  public enum ShutdownType : uint
  {

    Normal = 0x00,

    Abnormal = 0x01,

    AbnormalTemp = 0x02,
  }
}
