using System;

/// <summary>
/// This class represents the list of developer devices paired with the brick
/// </summary>		
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class represents the list of developer devices paired with the brick
    /// </summary>
    public class PairedDeviceInfo
    {
        #region public members
        /// <summary>
        /// Paired computer name
        /// </summary>
        public String Name { get; set; }
        
        /// <summary>
        /// If true, computer is paired to brick.
        /// </summary>        
        public Boolean Paired { get; set; }
        
        /// <summary>
        /// If true, computer is connected to Brick.
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// Value indicating device type
        /// </summary>
        public Byte DeviceType { get; set; }
        #endregion
    }
}
