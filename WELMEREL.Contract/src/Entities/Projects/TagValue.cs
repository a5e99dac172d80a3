/*
 * Same two fields as the Tags and UserSettings TagValue classes, but a separate type.
 */
namespace WELMEREL.Contract.Entities.Projects
{
    public class TagValue
    {
        public string TagId { get; set; }

        /// <summary>
        /// Tag的Value
        /// </summary>
        public string Content { get; set; }
    }
}
