/*
 * Pairs a TagId with its string Content, the same two fields the TagValue entities hold.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Configs;

namespace WELMEREL.Contract.Commands.UserSettings.TagValues
{
    public class SetTagValueCommand : Command
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
