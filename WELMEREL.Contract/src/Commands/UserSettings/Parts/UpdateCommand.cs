/*
 * Id selects the Part record, and Name and Content hold its replacement values.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Parts
{
    public class UpdateCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
