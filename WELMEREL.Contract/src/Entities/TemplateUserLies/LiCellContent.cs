/*
 * A string Id and CellContent bytes, the same shape as the UserTables LiCellContent.
 */
namespace WELMEREL.Contract.Entities.TemplateUserLies
{
    public class LiCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
