namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Weights of the command groups.
    /// </summary>
    public static class GroupCommandWeights
    {
        /// <summary>
        /// Weight of Description section
        /// </summary>
        public const double Description = 0;
        
        /// <summary>
        /// Weight of Use Hardware
        /// </summary>
        public const double UseHardware = 0.05;

        /// <summary>
        /// Weight of Identity section.
        /// </summary>
        public const double Identity = 0.12;

        /// <summary>
        /// Weight of Ports section.
        /// </summary>
        public const double Ports = 0.125;

        /// <summary>
        /// Weight of System Details section.
        /// </summary>
        public const double SystemDetails = 0.13;

        /// <summary>
        /// Weight of System Comment.
        /// </summary>
        public const double SystemComment = 0.2;

        /// <summary>
        /// Weight for System Management group.
        /// </summary>
        public const double SystemManagement = 0.5;

        /// <summary>
        /// Weight of Driver Details section.
        /// </summary>
        public const double DriverDetails = SystemManagement;

        /// <summary>
        /// Weight of Troubleshooting section.
        /// </summary>
        public const double Troubleshooting = 2.3;

        /// <summary>
        /// Weight of Firmware section.
        /// </summary>
        public const double Firmware = 3;

        /// <summary>
        /// Weight of Advanced section.
        /// </summary>
        public const double Advanced = 4;
    }
}
