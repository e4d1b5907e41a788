/*
 * Defines a public, serializable exception derived from SkylineBaseException that can carry a
 * group name; constructors taking an error code or inner exception forward to the base.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    [Serializable]
    public class GroupNotFoundException : SkylineBaseException
    {
        public GroupNotFoundException()
        {
        }

        /// <summary>
        /// The string is stored as GroupName and is not used as the message, so the base
        /// parameterless constructor runs.
        /// </summary>
        public GroupNotFoundException(string groupName)
        {
            GroupName = groupName;
        }

        /// <summary>
        /// Set only by the group-name constructor; null after any other constructor.
        /// </summary>
        public string GroupName { get; }

        public GroupNotFoundException(int errorCode) : base(errorCode)
        {
        }

        public GroupNotFoundException(string message, int errorCode) : base(message, errorCode)
        {
        }

        public GroupNotFoundException(int errorCode, Exception inner) : base(errorCode, inner)
        {
        }

        public GroupNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        public GroupNotFoundException(string message, int errorCode, Exception inner) : base(message, errorCode, inner)
        {
        }
    }
}
