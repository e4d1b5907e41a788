using System;
using System.Text;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// SoftwareSet is a collection of software components
    /// </summary>
    public sealed class SoftwareSet : IDisposable, IEquatable<SoftwareSet>
    {
        readonly ComponentType _componentType;
        readonly SoftwareComponentEnumeratorHandle _addOnsHandle;

        SoftwareSetHandle _softwareSetHandle;        
        SoftwareComponentEnumeratorHandle _itemsHandle;

        SoftwareComponentCollection _addons;
        bool _isDisposed;

        internal SoftwareSet(SoftwareSetHandle handle)
        {
            this._softwareSetHandle = handle;
            StringBuilder idSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder versionSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder titleSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);

            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetSoftwareSetInfo(this._softwareSetHandle, ComponentTypeFilter.AllVisible, true, idSB, versionSB, titleSB, out this._componentType, out IntPtr description, out this._addOnsHandle, out SoftwareComponentEnumeratorHandle itemsHandle));

            this.Id = idSB.ToString();
            this.Version = versionSB.ToString();
            this.Title = titleSB.ToString();
            this.DetailedDescription = SysCfgUtil.MarshalStringAndFree(description);

            this._addons = new SoftwareComponentCollection(this._addOnsHandle);

            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (itemsHandle != null)
                {
                    itemsHandle.Close();
                }
            }
        }


        /// <summary>
        /// The Id of the software set
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// The version of the software set.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// The title of the software set.
        /// </summary>
        public string Title { get; private set; }
        
        /// <summary>
        /// The component type of the software set.
        /// </summary>
        public ComponentType ComponentType => this._componentType;

        /// <summary>
        /// The detailed description of the software set.  Not guaranteed to be populated.
        /// </summary>
        public string DetailedDescription { get; private set; }
        
        /// <summary>
        /// The addon components are the Expected Software for a Software set.
        /// </summary>
        public SoftwareComponentCollection Addons => this._addons;


        #region IDisposable Implementation

        /// <summary>
        /// Dispose the instance of the class
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (this._isDisposed)
                {
                    return;
                }

                if (this._softwareSetHandle != null)
                {
                    this._softwareSetHandle.Close();
                    if (disposing)
                    {
                        this._softwareSetHandle.Dispose();
                        this._softwareSetHandle = null;
                    }
                }

                if (this._addons != null)
                {
                    if (disposing)
                    {
                        this._addons.Dispose();
                        this._addons = null;
                    }
                }

                this._isDisposed = true;
            }
        }

        #endregion IDisposable Implementation

        /// <summary>
        /// Returns a a subset of components (i.e. items) that make up a 
        /// software set filtered based on a compoenent type.
        /// </summary>
        /// <param name="componentsToInclude">
        /// Indicates which types of components to include in the set.
        /// </param>
        /// <returns> The software component collection</returns>
        public SoftwareComponentCollection GetComponents(ComponentTypeFilter componentsToInclude)
        {
            StringBuilder idSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder versionSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder titleSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);

            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgGetSoftwareSetInfo(this._softwareSetHandle, componentsToInclude, true, idSB, versionSB, titleSB, out ComponentType _, out IntPtr detailedDescription, out SoftwareComponentEnumeratorHandle addOnsHandle, out this._itemsHandle));
            NativeMethods.NISysCfgFreeDetailedString(detailedDescription);

            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                if (addOnsHandle != null)
                {
                    addOnsHandle.Close();
                }
            }

            return new SoftwareComponentCollection(this._itemsHandle);
        }

        /// <summary>
        /// Determines whether the specified <see cref="SoftwareSet"/> is equal to the current <see cref="SoftwareSet"/>.
        /// </summary>
        /// <param name="other">The other <see cref="SoftwareSet"/> to compare.</param>
        /// <returns><c>true</c>  if the specified <see cref="SoftwareSet"/> is equal to the current <see cref="SoftwareSet"/></returns>
        public bool Equals(SoftwareSet other)
        {
            return other != null && this.Id == other.Id && this.Version == other.Version;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as SoftwareSet);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.Id?.GetHashCode() ?? 0;
                int version = this.Version?.GetHashCode() ?? 0;
                return (hash << 5) + hash ^ version;
            }
        }
    }
}
