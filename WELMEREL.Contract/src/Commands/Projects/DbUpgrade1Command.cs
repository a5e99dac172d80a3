/*
 * Carries only two strings: a database path and a user data folder.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects
{
    public class DbUpgrade1Command : Command
    {
        public string DbPath { get; set; }

        public string UserDataFolder { get; set; }
    }
}
