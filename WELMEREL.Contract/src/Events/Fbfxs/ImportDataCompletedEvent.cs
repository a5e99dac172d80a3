/*
 * Payload-free event type, distinct from the same-named Tags and Templates events.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Events.Fbfxs
{
    public class ImportDataCompletedEvent : Event
    {
    }
}
