/*
 * Takes nullable province and profession ids and an XAction to run when finished.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class DeleteCommand : Command
    {
        public int? ProvinceId { get; set; }
        public int? ProfessionId { get; set; }
        public XAction FinishAction { get; set; }
    }
}
