/*
 * TagId and Content strings; distinct from the Projects and UserSettings TagValue types.
 */
namespace WELMEREL.Contract.Entities.Tags
{
    public class TagValue
    {
        public string TagId { get; set; }

        public string Content { get; set; }
    }
}
