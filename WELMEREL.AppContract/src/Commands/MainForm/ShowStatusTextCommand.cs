/*
 * Its only constructor requires the text, so no instance can be built without passing one, though
 * null is still accepted.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowStatusTextCommand : Command
    {
        public ShowStatusTextCommand(string text)
        {
            Text = text;
        }
        public string Text { get; set; }
    }
}
