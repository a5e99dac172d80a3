/*
 * Command carrying only the AxCell control whose check situation is cleared.
 */
using LANRIVEX.Common.Bus;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.Commands.Yuans
{
    public class ClearYuanCheckSituationCommand : Command
    {
        public AxCell Cell { get; set; }
    }
}
