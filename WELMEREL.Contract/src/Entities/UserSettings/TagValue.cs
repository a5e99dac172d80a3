/*
 * TagId and Content strings; this is the type QueryTagValuesCommand returns.
 */
namespace WELMEREL.Contract.Entities.UserSettings
{
    public class TagValue
    {
        public string TagId { get; set; }
        public string Content { get; set; }
    }
}
