using NationalInstruments.ModularInstruments.DrateMex.Internal;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Represents a series of methods and properties that write, delete and select
    /// scripts for the specified NI-FGEN session.
    /// </summary>
    public sealed class FgenScript : FgenSubObject
    {
        /// <summary>
        /// This object holds no state of its own. Scripts live in driver memory on the session.
        /// </summary>
        internal FgenScript(DrateMex session)
             : base(session)
        {
        }
        
        ///<summary>
        /// Gets and sets the string that identifies the script that the instrument generates.
        ///</summary>
        ///<value>
        /// If you pass an empty string (""), the instrument runs the script with the same name as the resource descriptor.
        /// For example, if the resource descriptor is "Dev1", the instrument runs the script named "Dev1".
        ///</value>
        ///<seealso Member="FgenScript.Write(string,string)" />
        public string ScriptToGenerate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The script name is session-wide, so the call passes an empty channel name.
                    return Session.Impl.GetAttributeString(string.Empty, FgenPropertyId.ScriptToGenerate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Setting "" makes the device run the script named after the resource
                    // descriptor, so "" does not mean no script.
                    Session.Impl.SetAttributeString(string.Empty, FgenPropertyId.ScriptToGenerate, value);
                }
            }
        }
        
        /// <summary>
        /// Deletes the script you specify in the ScriptName parameter.
        /// </summary>
        /// <remarks>
        /// Always set the <see cref="FgenScript.ScriptToGenerate"/> property to DRATEMEX_VAL_NONE before you call this
        /// method to avoid errors.
        /// </remarks>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="scriptName">
        /// The name of the script to delete.<br />Default value: Empty string ("")<br />
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Delete(string channelName, string scriptName)
        {
            // Deleting the selected script is meant to follow resetting ScriptToGenerate. That
            // order is up to the caller and is not enforced here.
            using (Session.Utility.Lock())
            {
                // Neither argument is checked here.
                Session.Impl.DeleteScript(channelName, scriptName);
            }
        }
        
        /// <summary>
        /// Writes the contents to the script RAM under the specified script name.
        /// </summary>
        /// <param name="channelName">
        /// Channel associated with this operation. Must not be an empty string.<br />Default Value:  None <br />
        /// </param>
        /// <param name="script">
        /// The content of the script
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when one or more required arguments are null.
        /// </exception>
        public void Write(string channelName, string script)
        {
            // The script's own text carries its name. This method takes no separate name argument.
            using (Session.Utility.Lock())
            {
                // The script text is passed unchanged to the driver, which parses it.
                Session.Impl.WriteScript(channelName, script);
            }
        }
    }
}
