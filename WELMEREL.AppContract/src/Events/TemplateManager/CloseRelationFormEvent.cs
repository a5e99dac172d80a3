/*
 * An event with no payload; only its type tells subscribers what happened.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.TemplateManager
{
    public class CloseRelationFormEvent : Event
    {
    }
}
