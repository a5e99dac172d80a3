/*
 * Names a project database and has a nested result that holds two ids.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class GetProvinceProfessionCommand : Command
    {
        public string DbPath { get; set; }

        public ResultModel ReturnResult { get; set; }

        /// <summary>
        /// Both ids are nullable, so a missing province or profession reads as null rather than 0,
        /// the same as in the setter command.
        /// </summary>
        public class ResultModel
        {
            public int? ProvinceId { get; set; }

            public int? ProfessionId { get; set; }
        }
    }
}
