/*
 * Carries no data at all; only its type distinguishes it from other Command subclasses.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.CopyManager
{
    public class DoCutIfNeedCommand : Command
    {
    }
}
