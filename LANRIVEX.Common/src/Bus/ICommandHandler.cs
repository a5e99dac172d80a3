/*
 * CommandBus registers each implementation of this for its T.
 */
namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 命令处理器
    /// </summary>
    public interface ICommandHandler<T> where T : Command
    {
        void Handle(T command);
    }
}
