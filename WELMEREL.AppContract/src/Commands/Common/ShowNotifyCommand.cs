/*
 * Holds a notification text and an optional display duration in seconds. The parameterless
 * constructor puts in a fixed default text. Only the two-argument constructor sets DurationSecond,
 * so the other two constructors leave it null.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.Common
{
    public class ShowNotifyCommand : Command
    {
        public ShowNotifyCommand()
        {
            Content = "操作完成";
        }
        public ShowNotifyCommand(string content)
        {
            Content = content;
        }
        public ShowNotifyCommand(string content, int durationSecond)
        {
            Content = content;
            DurationSecond = durationSecond;
        }

        public string Content { get; set; }
        public int? DurationSecond { get; set; }
    }
}
