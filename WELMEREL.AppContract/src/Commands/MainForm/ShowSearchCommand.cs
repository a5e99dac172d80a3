/*
 * Carries nothing; the message is its type alone.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowSearchCommand : Command
    {
    }
}
