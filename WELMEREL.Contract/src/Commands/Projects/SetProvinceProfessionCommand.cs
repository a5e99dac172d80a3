/*
 * Carries the same nullable province and profession pair as the ResultModel of the
 * province-profession query.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects
{
    public class SetProvinceProfessionCommand : Command
    {
        public string DbPath { get; set; }

        public int? ProvinceId { get; set; }

        public int? ProfessionId { get; set; }
    }
}
