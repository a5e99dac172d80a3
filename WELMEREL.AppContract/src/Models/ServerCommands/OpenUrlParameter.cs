/*
 * A plain data holder with a single URL string.
 */
namespace WELMEREL.AppContract.Models.ServerCommands
{
    public class OpenUrlParameter
    {
        public string Url { get; set; }
    }
}
