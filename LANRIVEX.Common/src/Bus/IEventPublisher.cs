/*
 * CommandBus implements Publish by writing the event's type and time to its log.
 */
namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 事件发布者
    /// </summary>
    public interface IEventPublisher
    {
        void Publish<T>(T @event) where T : Event;
    }
}
