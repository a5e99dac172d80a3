/*
 * An event with no payload; it carries no detail of which state changed.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.UserSession
{
    public class UserStateChangeEvent : Event
    {
    }
}
