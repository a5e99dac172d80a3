/*
 * Carries one string, DefaultIncludeProjectPath, which is null unless it is set.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowExportDataCommand : Command
    {
        public string DefaultIncludeProjectPath { get; set; }
    }
}
