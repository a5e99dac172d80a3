/*
 * Carries a single FileName string and nothing else.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class OpenFileCommand:Command
    {
        public string FileName { get; set; }
    }
}
