/*
 * Payload-free event type, distinct from the same-named Fbfxs and Tags events.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Events.Templates
{
    public class ImportDataCompletedEvent : Event
    {
    }
}
