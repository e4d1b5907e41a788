/*
 * Holds one resolved Windows account as read-only values: its type, name, domain and SID string.
 * WindowsObjectFactory builds these, and uses type NotSet with a null name and domain when the SID
 * cannot be resolved.
 */
#region Using Directives

using NationalInstruments.Skyline.SkylineUtilities.Interfaces;

#endregion Using Directives

namespace NationalInstruments.Skyline.SkylineUtilities.WindowsObjects
{
    public class WindowsObject
    {
        #region Constructors

        public WindowsObject(WindowsObjectType type, string name, string domain, string sid)
        {
            Domain = domain;
            Name = name;
            ObjectType = type;
            Sid = sid;
        }
        #endregion Constructors

        #region Data Members

        public string Domain { get; }

        public string Name { get; }

        public WindowsObjectType ObjectType { get; }

        public string Sid { get; }
        #endregion Data Members
    }
}
