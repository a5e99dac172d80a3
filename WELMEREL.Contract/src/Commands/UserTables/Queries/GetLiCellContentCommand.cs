/*
 * Query: Li Id in, and the ReturnContent bytes stay null until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Queries
{
    public class GetLiCellContentCommand : Command
    {
        public string Id { get; set; }
        public byte[] ReturnContent { get; set; }
    }
}
