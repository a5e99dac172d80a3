/*
 * Nests ResultInfo, which groups a must-upgrade flag, a description, a download URL and a start
 * parameter. ReturnResultInfo stays null until assigned, so reading its members before that throws
 * NullReferenceException.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class CheckSoftUpgradeCommand : Command
    {
        public ResultInfo ReturnResultInfo { get; set; }

        public class ResultInfo
        {
            public bool MustUpgrade { get; set; }
            public string Description { get; set; }
            public string UpgraderAppDownloadUrl { get; set; }
            public string UpgaderAppStartParameter { get; set; }
        }
    }
}
