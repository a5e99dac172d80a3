/*
 * A plain data holder describing a window: its size, title, URL, behaviour flags and optional
 * position.
 */
namespace WELMEREL.AppContract.Models.ServerCommands
{
    public class PopUpWindowsParameter
    {
        /// <summary>
        /// The values are implicit, running from TopLeft 0 to Center 4.
        /// </summary>
        public enum PositionType
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center,
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public bool TopMost { get; set; }
        public bool IsDialog { get; set; }
        public bool Resizeable { get; set; }
        /// <summary>
        /// This is nullable, so a payload may leave the position unset.
        /// </summary>
        public PositionType? Position { get; set; }
    }
}
