using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class for wrapping of the software component collection.
    /// </summary>
    public sealed class SoftwareComponentCollection : IDisposable, ICollection<SoftwareComponent>
    {
        internal SoftwareComponentEnumeratorHandle EnumeratorHandle => this._enumeratorHandle;
        private SoftwareComponentEnumeratorHandle _enumeratorHandle;
        private bool _isDisposed;

        readonly List<SoftwareComponent> _list = new List<SoftwareComponent>();

        /// <summary>
        /// Initializes a new instance of the SoftwareComponentCollection class.
        /// </summary>
        public SoftwareComponentCollection()
        {
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgCreateComponentsEnum(out _enumeratorHandle));
        }

        internal SoftwareComponentCollection(SoftwareComponentEnumeratorHandle enumeratorHandle)
        {
            // an invalid enumerator handle means there are no components. As such the code should not throw an exception;
            // instead the code will replace the invalid handle with a newly created one.
            if (enumeratorHandle.IsInvalid)
            {
                ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgCreateComponentsEnum(out _enumeratorHandle));
            }
            else
            {
                this._enumeratorHandle = enumeratorHandle;
                IterateSoftwareComponents();
            }
        }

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

                if (this._enumeratorHandle != null)
                {
                    this._enumeratorHandle.Close();
                    if (disposing)
                    {
                        this._enumeratorHandle.Dispose();
                        this._enumeratorHandle = null;
                    }
                }

                this._isDisposed = true;
            }
        }

        #endregion

        private void Add(SoftwareComponent item)
        {
            if (item == null)
            {
                throw ExceptionBuilder.ArgumentNull("item");
            }

            this._list.Add(item);
        }

        /// <summary>
        /// Add a component with the specified component id to the collection.
        /// Version will be set to null.  VersionSelectionMode will be set to Highest.
        /// </summary>
        /// <param name="id">Id of the component.</param>
        public void Add(string id)
        {
            this.Add(id, null, VersionSelectionMode.Highest);
        }
        

        /// <summary>
        /// Add a component with the specified component id to the collection.
        /// </summary>
        /// <param name="id">Id of the component.</param>
        /// <param name="version">Version of the component.</param>
        /// <param name="versionSelectionMode">The Version selection mode <see cref="T:VersionSelectionMode"/> to use for this component.</param>
        public void Add(string id, string version, VersionSelectionMode versionSelectionMode)
        {
            if (id == null)
            {
                throw ExceptionBuilder.ArgumentNull("id");
            }

            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgAddComponentToEnum(this._enumeratorHandle, id, version, versionSelectionMode));

            this.Add(new SoftwareComponent(id, version));
        }

        private void IterateSoftwareComponents()
        {
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgResetEnumeratorGetCount(this._enumeratorHandle, out uint numberOfObjects));
            StringBuilder idSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder versionSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder id64SB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);
            StringBuilder titleSB = new StringBuilder(NativeMethods.MaxStaticStringLengthBytes);

            for (int i = 0; i < numberOfObjects; i++)
            {
                IntPtr description;
                ComponentType componentType;                
                string originalId = null;
                try
                {
                    ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgNextComponentInfo(
                    this._enumeratorHandle,
                    idSB,
                    versionSB,
                    id64SB,
                    titleSB,
                    out componentType,
                    out description));

                    originalId = id64SB.ToString();
                }
                // this code is trying to detect old driver installs that don't have the NISysCfgNextComponentInfo2 exported.
                // we know that's the entry point, so attempt to use the old call to then set the title.
                catch (EntryPointNotFoundException)
                {
                    ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgNextComponentInfo(
                    this._enumeratorHandle,
                    idSB,
                    versionSB,
                    titleSB,
                    out componentType,
                    out description));
                }

                string componentDescription = SysCfgUtil.MarshalStringAndFree(description);

                var component = new SoftwareComponent(idSB.ToString(), versionSB.ToString(), originalId, titleSB.ToString(), componentType, componentDescription);
                this.Add(component);
            }
        }

        /// <summary>
        /// Gets the software component at the specified index.
        /// </summary>
        /// <param name="index">The index of the component.</param>
        public SoftwareComponent this[int index] => this._list[index];

        #region ICollection<SoftwareComponent> Implementation

        /// <summary>
        /// Gets the number of components in the collection.
        /// </summary>
        public int Count => this._list.Count;

        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly => true;

        /// <summary>
        /// Returns an enumerator over the components.
        /// </summary>
        public IEnumerator<SoftwareComponent> GetEnumerator()
        {
            return this._list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._list.GetEnumerator();
        }

        bool ICollection<SoftwareComponent>.Contains(SoftwareComponent item)
        {
            return this._list.Contains(item);
        }

        void ICollection<SoftwareComponent>.CopyTo(SoftwareComponent[] array, int arrayIndex)
        {
            this._list.CopyTo(array, arrayIndex);
        }

        void ICollection<SoftwareComponent>.Add(SoftwareComponent item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<SoftwareComponent>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<SoftwareComponent>.Remove(SoftwareComponent item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #endregion ICollection<Resource>
    }
}
