/*
 * Carries only a Keys value, with no callback paired with it.
 */
using LANRIVEX.Common.Bus;
using System.Windows.Forms;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class UnregisterKeysActionCommand : Command
    {
        public Keys Keys { get; set; }
    }
}
