/*
 * Lists nine node kinds numbered by declaration order, from Folder = 0 up to Ggys = 8.
 */
namespace WELMEREL.AppContract.Commands.CopyManager.Models
{
    public enum NodeType
    {
        Folder,
        Jian,
        Shi,
        Bu,
        Zi,
        Xiang,
        Zlkz,
        Aqgn,
        Ggys
    }
}
