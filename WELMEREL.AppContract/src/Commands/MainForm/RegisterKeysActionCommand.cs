/*
 * Pairs a Windows Forms Keys value, which as a flags enum can combine modifier keys, with an
 * XAction callback in Action.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using System;
using System.Windows.Forms;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class RegisterKeysActionCommand : Command
    {
        public Keys Keys { get; set; }
        public XAction Action { get; set; }
    }
}
