/*
 * An event with no payload; its type alone is the signal.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.UserTemplates
{
    public class LoadUserTemplateEvent : Event
    {
    }
}
