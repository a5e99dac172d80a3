/*
 * Names a project database, with an integer ReturnValue that reads 0 until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class GetDbVersionCommand : Command
    {
        public string DbPath { get; set; }

        public int ReturnValue { get; set; }
    }
}
