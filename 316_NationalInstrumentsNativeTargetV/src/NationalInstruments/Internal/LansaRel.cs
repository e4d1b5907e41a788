/**************************************************************************/
/**************************************************************************/
/* NOTE: This file is controlled by BUILD and SOURCE CONTROL and should not
/* be manually modified.*/
/**************************************************************************/
/**************************************************************************/

namespace NationalInstruments.Internal
{
	internal class LansaRel
	{
		// Assembly Version
		public const string Version = "6.0.0.0";
		
		// Assembly File Version
		public const string ReadableFileVersion = "6.2.2f622";
		public const string FileVersion = "6.2.2.49774";
}
}
