/*
 * Name and Content for a new Axis record; ReturnId stays null until assigned.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Axises
{
    public class CreateCommand : Command
    {
        public string Name { get; set; }
        public string Content { get; set; }

        public string ReturnId { get; set; }
    }
}
