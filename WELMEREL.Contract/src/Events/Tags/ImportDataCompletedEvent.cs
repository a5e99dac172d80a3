/*
 * Payload-free event type, distinct from the same-named Fbfxs and Templates events.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Events.Tags
{
    public class ImportDataCompletedEvent : Event
    {
    }
}
