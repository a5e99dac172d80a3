/*
 * Plain record grouped by ProvinceId and ProfessionId, both defaulting to zero, a value no key in
 * Provinces or Professions uses.
 */
namespace WELMEREL.Contract.Entities.UserSettings
{
    public class Relation
    {
        public string Id { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public int ProvinceId { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        public int ProfessionId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 模板Uri
        /// </summary>
        public string MbUri { get; set; }
        /// <summary>
        /// MbLiPath through FolderName are strings, null until set; RelationSubInfo repeats these
        /// five fields and adds RelationId and a nullable DateDiffer.
        /// </summary>
        public string MbLiPath { get; set; }
        public string MbUserLiId { get; set; }
        public string UserInfoId { get; set; }
        public string UserInfoLiId { get; set; }
        public string FolderName { get; set; }
        public int SortNo { get; set; }
    }
}
