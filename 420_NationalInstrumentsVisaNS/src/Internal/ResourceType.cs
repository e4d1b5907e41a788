/*
 * Names resource kinds by bus and class, with Unknown as the zero default.
 */
namespace NationalInstruments.VisaNS.Internal
{
	internal enum ResourceType
	{
		Unknown = 0,
		/// <summary>
		/// Members count up from 1, so reordering changes their numeric values.
		/// </summary>
		GpibAlriren,
		GpibIntfc,
		PxiAlriren,
		SerialAlriren,
		TcpipAlriren,
		TcpipSocket,
		VxiAlriren,
		VxiMemacc,
		VxiBackplane,
		GpibVxiAlriren,
		GpibVxiMemacc,
		GpibVxiBackplane,
		UsbAlriren,
		UsbRaw
	}
}
