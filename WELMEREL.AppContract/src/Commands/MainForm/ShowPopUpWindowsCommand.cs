/*
 * Describes a window by int Width and Height, a title, a URL, three boolean flags and an optional
 * Position. Position is nullable, so leaving it unset is distinct from TopLeft, which is the
 * enum's 0 value.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.MainForm
{
    public class ShowPopUpWindowsCommand : Command
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public bool TopMost { get; set; }//APP注：强制置顶
        public bool IsDialog { get; set; }//APP注：显示模式
        public bool Resizeable { get; set; }//APP注：可以调整大小
        public PositionType? Position { get; set; }
        public enum PositionType
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Center
        }
    }
}
