using System;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents the Control script that needs to be added when an IPK package is built.
    /// </summary>
    public struct ControlScriptFilesDefinition
    {
        /// <summary>
        /// The type is stored rather than the file name; ControlScriptFileName maps it to a name on
        /// every read.
        /// </summary>
        private readonly ControlScriptFileType _controlScriptFileType;
        private readonly string _controlScriptFileContent;

        /// <summary>
        /// Gets the ControlScriptFileName based on the script type.
        /// </summary>
        public string ControlScriptFileName => _controlScriptFileType.GetControlScriptFileName();

        /// <summary>
        /// Gets the content of the control script file.
        /// </summary>
        public string ControlScriptFileContent => _controlScriptFileContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlScriptFilesDefinition"/> struct.
        /// </summary>
        /// <param name="controlScriptFileType">Type of the control script file.</param>
        /// <param name="controlScriptFileContent">Content of the control script file.</param>
        public ControlScriptFilesDefinition(ControlScriptFileType controlScriptFileType, string controlScriptFileContent)
        {
            Verifier.VerifyValueIsNotNullOrEmpty(controlScriptFileContent, nameof(controlScriptFileContent));
           
            _controlScriptFileType = controlScriptFileType;
            // Content is stored only after ToUnixLineEnding, so Equals and GetHashCode compare the
            // converted text, not the text the caller passed in.
            _controlScriptFileContent = IpkPackageControlFileFieldHelpers.ToUnixLineEnding(controlScriptFileContent);
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // This type test also rejects null and boxed values of any other type, so the null
            // check above only returns early.
            if (!(obj is ControlScriptFilesDefinition))
            {
                return false;
            }
            ControlScriptFilesDefinition c = (ControlScriptFilesDefinition)obj;
            // Comparing mapped file names matches comparing types for the five known types,
            // because each of them maps to a distinct name.
            return ControlScriptFileName.Equals(c.ControlScriptFileName) && ControlScriptFileContent.Equals(c.ControlScriptFileContent);
        }

        /// <summary>
        /// Determines whether the objects are equal to the specified object.
        /// </summary>
        /// <param name="controlScriptFile1">The first object to compare.</param>
        /// <param name="controlScriptFile2">The second object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(ControlScriptFilesDefinition controlScriptFile1, ControlScriptFilesDefinition controlScriptFile2)
        {
            // The cast boxes the argument and routes through Equals(object), since this struct has
            // no typed Equals overload.
            return controlScriptFile1.Equals((object)controlScriptFile2);
        }

        /// <summary>
        /// Determines whether the objects are not equal to the specified object.
        /// </summary>
        /// <param name="controlScriptFile1">The first object to compare.</param>
        /// <param name="controlScriptFile2">The second object to compare.</param>
        /// <returns>True if objects are not equal.</returns>
        public static bool operator !=(ControlScriptFilesDefinition controlScriptFile1, ControlScriptFilesDefinition controlScriptFile2)
        {
            return !controlScriptFile1.Equals((object)controlScriptFile2);
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing the type instead of its file name stays consistent with Equals because known
            // types and file names map one to one.
            return _controlScriptFileType.GetHashCode() ^ _controlScriptFileContent.GetHashCode();
        }
    }
}
