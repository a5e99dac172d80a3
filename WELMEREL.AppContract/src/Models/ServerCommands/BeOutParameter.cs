/*
 * A plain data holder for a message text and a URL.
 */
namespace WELMEREL.AppContract.Models.ServerCommands
{
    public class BeOutParameter
    {
        public string Message { get; set; }
        public string Url { get; set; }
    }
}
