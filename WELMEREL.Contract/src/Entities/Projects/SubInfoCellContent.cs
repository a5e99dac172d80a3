/*
 * Same shape as InfoCellContent: a string Id and CellContent bytes.
 */
namespace WELMEREL.Contract.Entities.Projects
{
    public class SubInfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
