using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// This represents common properties found in TreeList nodes.
    /// </summary>
    abstract class LicenseStatusTreeNode
    {
        /// <summary>
        /// This returns the Id of the current node.
        /// </summary>
        public object Id
        {
            // The node object itself serves as its key, so ParentId (the parent node reference)
            // links children to parents; a null parent makes a root node.
            get { return this; }
        }

        /// <summary>
        /// This returns the Id of the parent.
        /// </summary>
        public object ParentId
        {
            get;
            private set;
        }

        /// <summary>
        /// This returns the name of the current node.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// This returns the state of the node.
        /// </summary>
        public LicensingStatus? Status
        {
            get;
            private set;
        }

        /// <summary>
        /// This initializes the LicenseStatusTreeNode.
        /// </summary>
        /// <param name="parent">This represents the parent.</param>
        /// <param name="text">This represents the text.</param>
        /// <param name="status">This returns the state.</param>
        protected LicenseStatusTreeNode(LicenseStatusTreeNode parent,
            string text,
            LicensingStatus? status)
        {
            ParentId = parent;
            Name = text;
            Status = status;
        }

        /// <summary>
        /// This returns the reference to the image index.
        /// </summary>
        public virtual int ImageIndex
        {
            get
            {
                if (Status.HasValue)
                {
                    // Repository returns -1 for a status with no entry and raises an assertion, so
                    // the fallback below also covers unmapped statuses.
                    int imageIndex = Repository.GetImageIndex(Status.Value);
                    if (imageIndex != -1)
                    {
                        return imageIndex;
                    }
                }

                // Any negative index shows no image; -10000 is returned both when Status is null
                // and when the lookup fails.
                return -10000;
            }
        }

        /// <summary>
        /// This returns the image tooltip.
        /// </summary>
        public virtual string ImageTooltip
        {
            get
            {
                // A null Status gives no tooltip at all, rather than the "Calculating" text used
                // for UnknownLicensingStatus.
                if (!Status.HasValue)
                {
                    return null;
                }

                return Repository.GetDisplayString(Status.Value);
            }
        }
    }
}
