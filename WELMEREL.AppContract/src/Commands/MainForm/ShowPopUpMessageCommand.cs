/*
 * Width and Height are nullable ints, so a message can leave out its size. Four strings give the
 * title, summary, target URL and image URL.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowPopUpMessageCommand : Command
    {
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
    }
}
