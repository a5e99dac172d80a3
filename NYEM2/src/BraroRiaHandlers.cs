/*
 * Registers the BraroRia command handlers on the shared bus. The link handlers get a lookup that
 * resolves a code through a tag query on the same bus. ToLinkNode copies a tag record field by
 * field into a link node.
 */
using BraroRia.Handlers;
using BraroRia.Models;
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;

namespace NYEM2
{
    /// <summary>
    /// 创建 BraroRia 的命令处理器并注册到总线
    /// </summary>
    public static class BraroRiaHandlers
    {
        /// <summary>
        /// 链接处理器的链接节点从标签库（GetTagCommand）按编码读取；没有该标签时为 null
        /// </summary>
        public static void Register(CommandBus bus)
        {
            bus.RegisterHandler(new CommonHandlers());
            bus.RegisterHandler(new CollectHandlers());
            bus.RegisterHandler(new YuanHandlers());
            bus.RegisterHandler(new OtherHandlers(bus));
            bus.RegisterHandler(new JianV41CommandHanlders(bus));
            // The delegate captures bus and sends a fresh GetTagCommand on each call, so every
            // lookup reads the tag store's current contents.
            bus.RegisterHandler(new LinkCommandHandlers(code =>
            {
                var command = new GetTagCommand { Id = code };
                bus.Send(command);
                return command.ReturnInfo == null ? null : ToLinkNode(command.ReturnInfo);
            }));
        }

        /// <summary>
        /// 标签转为链接节点; 两者的类型编号相同
        /// </summary>
        public static LinkNodeModel ToLinkNode(TagInfo tag)
        {
            // Type is cast through int, so each tag type value carries over unchanged as the
            // numeric link type.
            return new LinkNodeModel
            {
                Id = tag.Id,
                ParentId = tag.ParentId,
                Name = tag.Name,
                Type = (LinkNodeType)(int)tag.Type,
                Data = tag.Data
            };
        }
    }
}
