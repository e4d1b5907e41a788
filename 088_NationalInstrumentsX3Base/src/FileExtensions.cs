using System.ComponentModel.Composition;


namespace NationalInstruments.X3.Base
{

    /// <summary>
    /// Provides a strongly typed collection of string constants for
    /// X3 file extensions.
    /// </summary>   
    public class FileExtensions
    {
        /// <summary>
        /// Extension of project files.
        /// </summary>
        public const string Project = ".ev3";

        /// <summary>
        /// Extension of ev3p files.
        /// </summary>
        public const string Program = ".ev3p";

        /// <summary>
        /// Extension of share files.
        /// </summary>
        public const string Share = ".ev3s";

        /// <summary>
        /// Extension of ev3p file for embedded dependencies.
        /// </summary>
        public const string EmbeddedDependencies = ".ev3ed";

        /// <summary>
        /// Extension of ev3ds file for document settings.
        /// </summary>
        public const string DocumentSettings = ".ev3ds";

        /// <summary>
        /// Extension of internal vis file.
        /// </summary>
        public const string InternalVI = ".vix";

        /// <summary>
        /// Extension of ev3 data logger file.
        /// </summary>
        public const string DataLogger = ".ev3e";

        /// <summary>
        /// Extension of brick sound file.
        /// </summary>
        public const string BrickSound = ".rsf";

        /// <summary>
        /// Extension of brick image file.
        /// </summary>
        public const string BrickImage = ".rgf";

        /// <summary>
        /// Extensinon of brick executable file.
        /// </summary>
        public const string BrickExe = ".rbf";

        /// <summary>
        /// Extension of brick sound file.
        /// </summary>
        public const string NXT_BrickSound = ".rso";

        /// <summary>
        /// Extension of brick image file.
        /// </summary>
        public const string NXT_BrickImage = ".ric";

        /// <summary>
        /// Extensinon of brick executable file.
        /// </summary>
        public const string NXT_BrickExe = ".rxe";

        /// <summary>
        /// Extension of my block definition file.
        /// </summary>
        public const string MyBlockDefinition = ".mbxml";

        /// <summary>
        /// Extension of firmware file.
        /// </summary>
        public const string Firmware = ".bin";

        /// <summary>
        /// Extension of data log data file.
        /// </summary>
        public const string DataLogData = ".rdf";

        /// <summary>
        /// Extension of RTF file.
        /// </summary>
        public const string RTFText = ".rtf";

        /// <summary>
        /// Extension of ev3 3rd Party Block Files.
        /// </summary>
        public const string ThirdPartyBlock = ".ev3b";

        /// <summary>
        /// Extension of .csv file.
        /// </summary>
        public const string CSV = ".csv";

        /// <summary>
        /// The internal project name.
        /// </summary>
        public const string InternalProjectName = "Project.lvprojx";
    }
}
