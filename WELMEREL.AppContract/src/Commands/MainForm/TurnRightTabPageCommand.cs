/*
 * The constructor requires a TabPageType. The enum's values are Template 0, SystemTemplate 1 and
 * UserTemplate 2, by declaration order.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.MainForm
{
    public class TurnRightTabPageCommand : Command
    {
        public TurnRightTabPageCommand(TabPageType tabPage)
        {
            TabPage = tabPage;
        }
        public TabPageType TabPage { get; set; }
        public enum TabPageType
        {
            Template,
            SystemTemplate,
            UserTemplate
        }
    }
}
