/*
 * Child record tied to a Relation through RelationId; it repeats the Relation fields from MbUri to
 * FolderName and adds a nullable DateDiffer.
 */
namespace WELMEREL.Contract.Entities.UserSettings
{
    public class RelationSubInfo
    {
        public string Id { get; set; }

        /// <summary>
        /// 目录树关联ID
        /// </summary>
        public string RelationId { get; set; }
        public string MbUri { get; set; }
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        /// <summary>
        /// Nullable, so null and 0 stay distinct values.
        /// </summary>
        public int? DateDiffer { get; set; }
        public int SortNo { get; set; }
    }
}
