/*
 * Routes each command by its runtime type to a handler found by reflection and runs it
 * synchronously on the caller's thread; events are only logged. RegisterHandler fills the
 * type-to-delegate map once per handler interface, and Send looks the command up there.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LANRIVEX.Common.Logging;

namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 进程内总线：按命令的实际类型找到注册的处理器并同步执行（处理器内可再次发送，异常直接抛给发送方）；
    /// 事件只写入日志
    /// </summary>
    public class CommandBus : ICommandSender, IEventPublisher
    {
        private readonly Dictionary<Type, Action<Command>> _handlers = new Dictionary<Type, Action<Command>>();
        private readonly ILog _log;

        public CommandBus(ILogFactory logFactory)
        {
            _log = logFactory.Create<CommandBus>();
        }

        /// <summary>
        /// 注册处理器对象：它实现的每个 ICommandHandler&lt;T&gt;（含显式实现）都登记为 T 的处理器
        /// </summary>
        public void RegisterHandler(object handler)
        {
            // MakeHandle<T> is closed over each command type, so the delegate can cast to T and
            // call the typed Handle.
            var make = typeof(CommandBus).GetMethod(nameof(MakeHandle), BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var type in handler.GetType().GetInterfaces())
            {
                if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(ICommandHandler<>))
                {
                    continue;
                }
                var commandType = type.GetGenericArguments()[0];
                // Dictionary.Add throws if a second handler registers for the same command type.
                _handlers.Add(commandType, (Action<Command>)make.MakeGenericMethod(commandType).Invoke(null, new[] { handler }));
            }
        }

        private static Action<Command> MakeHandle<T>(ICommandHandler<T> handler) where T : Command
        {
            return command => handler.Handle((T)command);
        }

        public void Send<T>(T command) where T : Command
        {
            // The lookup uses the runtime type, not T, so a subclass of a registered command finds
            // no handler and throws.
            if (!_handlers.TryGetValue(command.GetType(), out var handle))
            {
                throw new InvalidOperationException("未注册命令处理器：" + command.GetType().FullName);
            }
            handle(command);
        }

        public void Publish<T>(T @event) where T : Event
        {
            _log.Info("事件 " + @event.GetType().FullName + " " + @event.DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
