/*
 * CommandBus implements Send, matching handlers by the command's runtime type.
 */
namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 命令发送者：同步执行命令的处理器，返回时结果已写入命令
    /// </summary>
    public interface ICommandSender
    {
        void Send<T>(T command) where T : Command;
    }
}
