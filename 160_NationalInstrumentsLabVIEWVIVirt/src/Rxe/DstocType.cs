namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Stands for Data Space Type Code
    /// </summary>
    public enum DstocType
    {
        /// <summary>
        /// Type codes are stored as numbers in the data space, so each value must stay as given.
        /// </summary>
        TcVoid = 0, ///<summary>void</summary> 
        TcByte = 1, ///<summary>unsigned short</summary> 
        TcSByte = 2, ///<summary>short</summary> 
        TcUInt16 = 3, ///<summary>unsigned short (=TC_UWORD)</summary> 
        TcInt16 = 4, ///<summary>short (=TC_SWORD)</summary> 
        TcUInt32 = 5, ///<summary>unsigned long</summary> 
        TcInt32 = 6, ///<summary>long</summary> 
        TcArray = 7, ///<summary>array</summary> 
        TcCluster = 8, ///<summary>cluster like a struct, or point to struct</summary> 
        TcMutex = 9, ///<summary>mutex type</summary> 
        /// <summary>
        /// Float32 is appended at 10 after Mutex rather than grouped with the integers, so code
        /// ranges cannot be read as type families.
        /// </summary>
        TcFloat32 = 10 ///<summary>single</summary> 
    }
}
