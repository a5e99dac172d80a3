/*
 * Carries no data; its type alone identifies the request.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class CloseLiCommand : Command
    {

    }
}
