/*
 * Id selects the Axis record, and Name and Content carry its new values.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.UserSettings.Axises
{
    public class UpdateCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
