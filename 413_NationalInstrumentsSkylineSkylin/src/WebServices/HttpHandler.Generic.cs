/*
 * An HttpHandler for a single interface. It hands the base constructor a one-entry target map from
 * TInterface to the given implementation, so the base checks still apply, including that
 * TInterface must be an interface.
 */
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    public class HttpHandler<TInterface> : HttpHandler
    {
        public HttpHandler(
            MessageService messageService,
            MessageSubscriber workSubscriber,
            MessageSubscriber instanceSubscriber,
            TInterface target)
            : base(messageService, workSubscriber, instanceSubscriber, new Dictionary<Type, object>()
            {
                [typeof(TInterface)] = target
            })
        {
        }
    }
}
