/*
 * Pairs an input TagVersion number with a boolean ReturnResult, which is false by default.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class CheckTagUpdateCommand : Command
    {
        public int TagVersion { get; set; }
        public bool ReturnResult { get; set; }
    }
}
