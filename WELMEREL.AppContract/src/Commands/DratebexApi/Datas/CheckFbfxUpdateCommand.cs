/*
 * Pairs an input FbfxVersion number with a boolean ReturnResult that defaults to false.
 */
using LANRIVEX.Common.Bus;
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class CheckFbfxUpdateCommand:Command
    {
        public int FbfxVersion { get; set; }
        public bool ReturnResult { get; set; }
    }
}
