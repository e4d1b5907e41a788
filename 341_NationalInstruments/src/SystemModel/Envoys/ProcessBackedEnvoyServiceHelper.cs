using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Helper to get access to the envoy service facade and content.
    /// </summary>
    public class ProcessBackedEnvoyServiceHelper
    {
        /// <summary>
        /// Attach calls add one to this count and Detach calls take one away, so nested attaches
        /// keep the cached facade and content until the last Detach.
        /// </summary>
        private int _attachedCount;
        private readonly EnvoyService _service;
        private ISystemModelContent _content;
        private IFacade _facade;

        /// <summary>
        /// Ctor for the helper.
        /// </summary>
        public ProcessBackedEnvoyServiceHelper(EnvoyService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            _service = service;
        }

        /// <summary>
        /// Gets the facade if this envoy service is attached otherwise null.
        /// </summary>
        public IFacade Facade
        {
            get
            {
                // The facade is looked up once per attach period and cached, and it stays null
                // while the service is detached.
                if (_facade == null && Attached)
                {
                    _facade = EnvoyManagementUtilities.FindSystemModelFacade(_service.AssociatedEnvoy);
                }

                return _facade;
            }
        }

        /// <summary>
        /// Gets the <see cref="ISystemModelContent"/> associated with the selected envoy
        /// if this envoy service is attached and the content is rooted, otherwise null.
        /// </summary>
        public ISystemModelContent Content
        {
            get
            {
                if (_content == null && Attached)
                {
                    // The content comes from the facade first; if there is no facade or it has no
                    // content, the envoy's reference element is used instead.
                    _content = Facade?.GetAssociatedContent(_service.AssociatedEnvoy);
                    if (_content == null)
                    {
                        _content = _service.AssociatedEnvoy.ReferenceElement as ISystemModelContent;
                    }
                }

                // The cached content can stop being rooted while it is still cached, so rootedness
                // is checked on every read and not just when the content is first resolved.
                return _content.IsRooted() ? _content : null;
            }
        }

        /// <summary>
        /// Called when an envoy service is attached to an envoy so that clients of the
        /// ProcessBackedEnvoyServiceHelper can be notified that the helper can be used.
        /// </summary>
        /// <param name="associatedEnvoy">The <see cref="Envoy"/> that the Service was attached to.</param>
        public void Attach(Envoy associatedEnvoy)
        {
            Interlocked.Increment(ref _attachedCount);
        }

        /// <summary>
        /// Called when an envoy service is detached from an envoy so that clients of the
        /// ProcessBackedEnvoyServiceHelper can be notified that the helper can no longer
        /// be used.
        /// </summary>
        public void Detach()
        {
            // Only the decrement that brings the count to zero clears the caches, so the next
            // attach looks them up again.
            if (Interlocked.Decrement(ref _attachedCount) == 0)
            {
                _content = null;
                _facade = null;
            }
        }

        private bool Attached
        {
            get
            {
                return _attachedCount > 0;
            }
        }
    }
}
