/*
 * Pairs a string Id with a CellContent byte array, both null by default.
 */
namespace WELMEREL.Contract.Entities.Projects
{
    public class InfoCellContent
    {
        public string Id { get; set; }
        public byte[] CellContent { get; set; }
    }
}
