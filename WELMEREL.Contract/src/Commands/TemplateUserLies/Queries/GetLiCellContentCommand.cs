/*
 * Query: Id in, and the ReturnContent byte array stays null until something sets it.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies.Queries
{
    public class GetLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] ReturnContent { get; set; }
    }
}
