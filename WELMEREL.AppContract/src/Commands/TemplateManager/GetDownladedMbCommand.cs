/*
 * Takes no input and returns a list of MbModel entries. Each has nullable province and profession
 * ids, a code, name, int version, sort number and template file path.
 */
using System.Collections.Generic;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class GetDownladedMbCommand : Command
    {
        public List<MbModel> ReturnMbs { get; set; }

        /// <summary>
        /// Has the same fields as ImportMbCommand.MbModel but is a separate type.
        /// </summary>
        public class MbModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public int Version { get; set; }
            public int SortNo { get; set; }
            public string MbFilePath { get; set; }
        }
    }
}
