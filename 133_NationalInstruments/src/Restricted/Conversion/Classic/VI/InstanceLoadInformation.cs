using System;
using System.IO;
using System.Text;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// Stores the information needed to get a specific block diagram instance from a VI file's resources.
    /// </summary>
    internal class InstanceLoadInformation
    {
        /// <summary>
        /// The path to the VI that contains the desired block diagram instance.
        /// </summary>
        public LVPath OwnerPath { get; }

        /// <summary>
        /// The instance ID path to the desired block diagram instance.
        /// </summary>
        /// <remarks>
        /// An instance ID path is a series of ID's, the first specifying the desired block diagram instance,
        /// the subsequent ones specifying the resource id's of the subVI's BD instance in the parent VI's BD.
        /// For instance, an instance id of 0 would specify the base BD instance, while an instance id of
        /// 5:6:7 would specify the BD instance of the SubVI with resource id 7 in the
        /// parent VI's BD instance with resource Id 6. This parent VI BD instance is in the SubVI BD with
        /// resource Id 5 of the Root VI BD instance with resource id 0.
        /// </remarks>
        public int[] InstanceIdPath { get; }

        /// <summary>
        /// Constructs an instance load information from the specified owner LVPath and instance id.
        /// </summary>
        /// <param name="ownerPath">The LVPath of the file that will be opened and contain the requested instance.</param>
        /// <param name="instanceId">The instance ID the the block diagram instance to load.</param>
        public InstanceLoadInformation(LVPath ownerPath, int instanceId)
        {
            OwnerPath = ownerPath;
            // A single ID means a depth of one: the instance sits directly in the owner file.
            InstanceIdPath = new[] { instanceId };
        }

        /// <summary>
        /// Constructs an instance load information from an owner's load information and an instance id.
        /// </summary>
        /// <param name="ownerInformation">The owner instance load information.</param>
        /// <param name="instanceId">The instance ID the the block diagram instance to load.</param>
        public InstanceLoadInformation(InstanceLoadInformation ownerInformation, int instanceId)
        {
            //copy the owner path, making a new full path instance id set
            OwnerPath = ownerInformation.OwnerPath;

            //the new instance is one level deeper than the owner, therefore its ID has a higher rank
            var ownerRank = ownerInformation.InstanceIdPath.Length;
            // For example, an owner path {0, 6} with instanceId 7 gives {0, 6, 7}.
            InstanceIdPath = new int[ownerRank + 1];

            //first copy the owner's instance ID path, then set the new instance ID on the new rank
            Array.Copy(ownerInformation.InstanceIdPath, InstanceIdPath, ownerRank);
            InstanceIdPath[ownerRank] = instanceId;
        }

        /// <summary>
        /// Gets the block diagram instance object that this instance load information describes.
        /// </summary>
        /// <param name="host">Host with which to get the block diagram instance.</param>
        /// <param name="stringEncoding">The encoding to use when converting a VI's strings.</param>
        public Stream GetInstanceStream(ICompositionHost host, Encoding stringEncoding)
        {
            // Each ID is looked up in the resources of the stream from the previous step, starting
            // with the owner file.
            var ownerStream = FileLoader.LoadFile(OwnerPath, host);

            //start by getting the root bd
            foreach (var instanceId in InstanceIdPath)
            {
                // Once any step fails the stream stays null, so the method returns null rather
                // than a partial result.
                if (ownerStream == null)
                {
                    break;
                }

                // A new store is made for each level and disposed there; only a copy of the
                // instance bytes in a MemoryStream leaves the block.
                using (var resourceStore = new ResourceStore(host))
                {
                    resourceStore.Load(ownerStream, stringEncoding);
                    ResourceInstance instanceResource;
                    ownerStream = resourceStore.TryToGetInstance(ResourceTypeFourLetterId.VIInstance, instanceId,
                                                                  out instanceResource)
                                 ? new MemoryStream(instanceResource.Data)
                                 : null;
                }
            }

            // Returns the deepest instance's data, or null if the file or any ID along the path
            // was not found.
            return ownerStream;
        }
    }
}
