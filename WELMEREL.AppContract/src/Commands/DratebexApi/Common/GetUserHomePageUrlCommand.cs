/*
 * Carries one string result, ReturnUrl, which starts out null.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class GetUserHomePageUrlCommand : Command
    {
        public string ReturnUrl { get; set; }
    }
}
