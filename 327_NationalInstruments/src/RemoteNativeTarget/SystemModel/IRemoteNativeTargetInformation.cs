using System;
using System.Collections.Generic;
using NationalInstruments.RemoteNativeTarget.DataTypes;


namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Defines the remote native target attributes.
    /// </summary>
    public interface IRemoteNativeTargetInformation
    {
        /// <summary>
        /// Represents the operating system of the native target.
        /// </summary>
        TargetOperatingSystem OperatingSystem { get; }

        /// <summary>
        /// Represents the processor of the native target.
        /// </summary>
        TargetProcessor Processor { get; }

        /// <summary>
        /// Represents the addresses of the native target.
        /// </summary>
        IEnumerable<string> Addresses { get; }

        /// <summary>
        /// Represents the protocol port of the native target.
        /// </summary>
        int ProtocolPort { get; }

        /// <summary>
        /// Represents the model name of the native target.
        /// </summary>
        string ModelName { get; }

        /// <summary>
        /// Represents whether or not the target is authenticated.
        /// </summary>
        bool IsSecure { get; }

        /// <summary>
        /// Represents the password of the native target.
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Represents the user name of the native target.
        /// </summary>
        string UserName { get; }


        /// <summary>
        /// Represents the alias name of the native target.
        /// </summary>
        string AliasName { get; }
        
        /// <summary>
        /// Indicates if unique identifier should be used 
        /// when deploying applications to this target.
        /// </summary>
        bool IsUniquelyIdentifiable { get; }

        /// <summary>
        /// Check if the provided processor is valid.
        ///</summary>
        ///<param name="processor">Processor.</param>
        ///<returns>True if valid, False otherwise.</returns>
        bool IsValidTargetProcessor(TargetProcessor processor);
    }
}
