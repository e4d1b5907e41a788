using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.Msl
{
    #region MSL XML Serialization Classes
    /// <summary>
    /// Defines a .NET assembly signed or unsigned with or without a version, culture, and public key token.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "DotNETAssembly")]
    public class AssemblyFile : IMsDotNETAssemblyFile
    {
        #region Data Members

        private string _version; // We can't store the version as an object due to XmlSerializer issues 

        // so we just store it as a string and write accessors for it that can handle 
        // the assignment of invalid version numbers.
        private string _culture;
        private string _publicKeyToken;
        private AssemblyName _assembly;
        [NonSerialized]
        private Version _targetFrameworkVersion;
        [NonSerialized]
        private string _path;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.AssemblyFile"/> class.
        /// </summary>
        public AssemblyFile() : this(String.Empty, String.Empty, String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.AssemblyFile"/> class.
        /// </summary>
        /// <param name="name">
        /// Name of the assembly.
        /// </param>
        public AssemblyFile(string name) : this(name, String.Empty, String.Empty, String.Empty)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.MeasurementStudio.Msl.AssemblyFile"/> class.
        /// This constructor overload allows the caller to specifiy all the fields.
        /// </summary>
        /// <param name="name">
        /// Name of the assembly.
        /// </param>
        /// <param name="version">
        /// Version of the assembly.
        /// </param>
        /// <param name="culture">
        /// Culture of the assembly.
        /// </param>
        /// <param name="publicKeyToken">
        /// Public key token of the assembly.
        /// </param>
        public AssemblyFile(
            string name,
            string version,
            string culture,
            string publicKeyToken)
        {
            ParameterCheck.ValidateNotNull(name, "name");
            ParameterCheck.ValidateNotNull(version, "version");
            ParameterCheck.ValidateNotNull(culture, "culture");
            ParameterCheck.ValidateNotNull(publicKeyToken, "publicKeyToken");

            _assembly = new AssemblyName();
            Name = name;
            Version = version;
            Culture = culture;
            PublicKeyToken = publicKeyToken;
        }

        /// <summary>
        /// Gets or sets the name of the assembly.
        /// </summary>
        public string Name
        {
            get { return _assembly.Name; }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");
                _assembly.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the version of the assembly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Version
        {
            get { return _version; }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");
                
                _version = value;

                if (String.IsNullOrEmpty(value))
                {
                    _assembly.Version = new Version();
                }
                else 
                {
                    _assembly.Version = new Version(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the culture of the assembly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Culture
        {
            get { return _culture; }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _culture = value;
                _assembly.CultureInfo = new CultureInfo(value);
            }
        }

        /// <summary>
        /// Gets or sets the public key token of the assembly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PublicKeyToken
        {
            get { return _publicKeyToken; }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _publicKeyToken = value;

                if (String.IsNullOrEmpty(value))
                {
                    _assembly.SetPublicKeyToken(null);
                }
                else 
                {
                    _assembly.SetPublicKeyToken(StringToHexEncoding(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the assembly name of the assembly from which NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Name, 
        /// NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Version, NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Culture, 
        /// and NationalInstruments.MeasurementStudio.Msl.AssemblyFile.PublicKeyToken are derived.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AssemblyName AssemblyName
        {
            get { return _assembly; }
            set 
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _assembly = value; 
            }
        }

        /// <summary>
        /// Gets the generated full name of the assembly based off of
        /// the assembly name elements set using NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Name,
        /// NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Version, NationalInstruments.MeasurementStudio.Msl.AssemblyFile.Culture,
        /// and NationalInstruments.MeasurementStudio.Msl.AssemblyFile.PublicKeyToken.
        /// 
        /// It is not necessary to set this property since it is computed from the above assembly name properties.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FullName
        {
            get { return _assembly.FullName; }
        }

        /// <summary>
        /// Gets or sets the target framework for the assembly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Version TargetFrameworkVersion
        {
            get
            {
                return _targetFrameworkVersion;
            }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _targetFrameworkVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the path for the assembly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                ParameterCheck.ValidateNotNull(value, "value");

                _path = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the name of the assembly.
        /// </summary>
        /// <returns>
        /// The name of the assembly.
        /// </returns>
        public override string ToString()
        {
            return _assembly.Name;
        }

        /// <summary>
        /// Convert a textual input to byte[] by going thru every char, assuming the textual input is hexadecimal formatted.
        /// </summary>
        private static byte[] StringToHexEncoding(string hexString)
        {
            // ParameterCheck.ValidateNotNull will not work since we are checking for null or empty.
            ParameterCheck.ValidateNotEmpty(hexString, "hexString");

            byte[] result = new byte[(int)Math.Ceiling((hexString.Length / 2.0))];
            char[] chars = hexString.ToCharArray();

            for (int i = 0; i < result.Length; i++)
            {
                uint result1 = 0;
                uint result2 = 0;

                result1 = Convert.ToByte(chars[2 * i].ToString(), 16);
                if (((2 * i + 1) < chars.Length))
                    result2 = Convert.ToByte(chars[2 * i + 1].ToString(), 16);

                result1 <<= 4;
                result1 |= result2;

                result[i] = Convert.ToByte(result1);
            }
            return result;
        }
        #endregion
    }
    #endregion

}
