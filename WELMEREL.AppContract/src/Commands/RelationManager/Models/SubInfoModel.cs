/*
 * Holds one sub entry of a relation: a template Uri, an Li path, three id strings, a folder name
 * and an optional DateDiffer.
 */
namespace WELMEREL.AppContract.Commands.RelationManager.Models
{
    public class SubInfoModel
    {
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        /// <summary>
        /// 子子夹专用，表示其名称
        /// </summary>
        public string FolderName{ get; set; }

        /// <summary>
        /// Nullable, so a missing value is null rather than 0.
        /// </summary>
        public int? DateDiffer { get; set; }
    }
}
