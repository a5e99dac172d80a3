/*
 * Pairs a Li Id with a new SortNo, which defaults to zero.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    public class UpdateLiSortNoCommand : Command
    {
        public string Id { get; set; }
        public int SortNo { get; set; }
    }
}
