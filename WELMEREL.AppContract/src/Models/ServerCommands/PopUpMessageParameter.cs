/*
 * A plain data holder describing a popup: its width and height, title, summary text, and link and
 * image URLs.
 */
namespace WELMEREL.AppContract.Models.ServerCommands
{
    public class PopUpMessageParameter
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
    }
}
