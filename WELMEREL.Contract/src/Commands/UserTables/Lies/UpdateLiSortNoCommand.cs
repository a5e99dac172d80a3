/*
 * Pairs a Li Id with its new SortNo, zero by default.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserTables.Lies
{
    public class UpdateLiSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
