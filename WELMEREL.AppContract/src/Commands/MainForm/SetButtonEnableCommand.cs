/*
 * Groups nullable button-state flags. Each bool? has three states, so an unset flag is null and
 * can be told apart from false. Setting only some flags leaves the rest null. One XAction
 * callback, QuicklyAddAction, travels alongside the flags.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class SetButtonEnableCommand : Command
    {
        public bool? CellAboutButtonStatus { get; set; }
        public bool? CellEditAboutButtonStatus { get; set; }
        public bool? OpenProjectAboutButtonStatus { get; set; }
        public bool? ProjectJianAboutButtonStatus { get; set; }
        public bool? ProjectStatisticalCellAboutButtonStatus { get; set; }
        public bool? ProjectXiangAboutButtonStatus { get; set; }
        public bool? QuicklyAddButtonStatus { get; set; }
        public XAction QuicklyAddAction { get; set; }
        public bool? ProjectCellAboutButtonStatus { get; set; }
    }
}
