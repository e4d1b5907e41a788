// Stand-in for the IVI Foundation's IVI.NET switch class (Ivi.Swtch): the exceptions the GaldaLor driver throws.
using System;

namespace Ivi.Swtch
{
    /// <summary>The path would connect two source channels.</summary>
    public class AttemptToConnectSourcesException : Exception
    {
        public AttemptToConnectSourcesException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The two channels cannot be connected directly.</summary>
    public class CannotConnectDirectlyException : Exception
    {
        public CannotConnectDirectlyException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A channel cannot be connected to itself.</summary>
    public class CannotConnectToItselfException : Exception
    {
        public CannotConnectToItselfException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A channel appears twice in one leg of a path.</summary>
    public class ChannelDuplicatedInLegException : Exception
    {
        public ChannelDuplicatedInLegException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A channel appears twice in a path.</summary>
    public class ChannelDuplicatedInPathException : Exception
    {
        public ChannelDuplicatedInPathException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The two channels are already connected.</summary>
    public class ChannelsAlreadyConnectedException : Exception
    {
        public ChannelsAlreadyConnectedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The scan list is empty.</summary>
    public class EmptyScanListException : Exception
    {
        public EmptyScanListException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The path list is empty.</summary>
    public class EmptySwitchPathException : Exception
    {
        public EmptySwitchPathException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The channels are explicitly connected.</summary>
    public class ExplicitConnectionExistsException : Exception
    {
        public ExplicitConnectionExistsException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The scan list is not valid.</summary>
    public class InvalidScanListException : Exception
    {
        public InvalidScanListException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The switch path is not valid.</summary>
    public class InvalidSwitchPathException : Exception
    {
        public InvalidSwitchPathException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The channel is a configuration channel.</summary>
    public class IsConfigurationChannelException : Exception
    {
        public IsConfigurationChannelException(string message)
            : base(message)
        {
        }
    }

    /// <summary>No scan is in progress.</summary>
    public class NoScanInProgressException : Exception
    {
        public NoScanInProgressException(string message)
            : base(message)
        {
        }
    }

    /// <summary>No path exists between the two channels.</summary>
    public class NoSuchPathException : Exception
    {
        public NoSuchPathException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The channel is not a configuration channel.</summary>
    public class NotAConfigurationChannelException : Exception
    {
        public NotAConfigurationChannelException(string message)
            : base(message)
        {
        }
    }

    /// <summary>No path between the two channels was found.</summary>
    public class PathNotFoundException : Exception
    {
        public PathNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>The path needs a resource that another path uses.</summary>
    public class ResourceInUseException : Exception
    {
        public ResourceInUseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A scan is in progress.</summary>
    public class ScanInProgressException : Exception
    {
        public ScanInProgressException(string message)
            : base(message)
        {
        }
    }
}
