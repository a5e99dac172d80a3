using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.TemplateUserLies.Queries
{
    public class CheckDrateBexLiExistsCommand : Command
    {
        /// <summary>
        /// ReturnStatus tells whether a row with this DrateBexLiId exists.
        /// </summary>
        public int DrateBexLiId { get; set; }

        public bool ReturnStatus { get; set; }
    }
}
