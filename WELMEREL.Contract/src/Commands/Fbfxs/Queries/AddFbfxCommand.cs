/*
 * Holds the fields of one Fbfx record: an integer Id and ParentId, names, a number, a province and
 * a sort order.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    public class AddFbfxCommand : Command
    {
        public int Id { get; set; }

        public int ParentId { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public string FenBuName { get; set; }

        /// <summary>
        /// If not assigned, this reads 0, as Id, ParentId and SortNo do.
        /// </summary>
        public int ProvinceId { get; set; }      

        public int SortNo { get; set; }
    }
}
