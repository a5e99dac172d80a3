/*
 * Pairs a Li Id with its new Name string.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies
{
    public class UpdateLiNameCommand : Command
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
