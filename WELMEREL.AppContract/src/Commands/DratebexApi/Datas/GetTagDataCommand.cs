/*
 * Sends a TagVersion and receives a Result with a version number and two flat lists, one of
 * TagItem and one of TagAliasItem. Each alias holds a string TagId next to an int Id and
 * ProvinceId. Each tag carries a ZlDataTagType plus free-form Data and DefaultContent strings.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Collections.Generic;
namespace WELMEREL.AppContract.Commands.DratebexApi.Datas
{
    public class GetTagDataCommand : Command
    {
        public int TagVersion { get; set; }
        public Result ReturnResult { get; set; }
        public class TagItem
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
            public ZlDataTagType Type { get; set; }
            public string Data { get; set; }
            public string DefaultContent { get; set; }
            public int SortNo { get; set; }
        }
        public class TagAliasItem
        {
            public int Id { get; set; }
            public string TagId { get; set; }
            public int ProvinceId { get; set; }
            public string Name { get; set; }
        }
        public class Result
        {
            public int Version { get; set; }
            public List<TagItem> Tags { get; set; }
            public List<TagAliasItem> Aliases { get; set; }
        }
        /// <summary>
        /// Numbered by declaration order: None 0, Link 1, Cell 2, Area 3, Formula 4, LinkAndCell 5.
        /// Naming Cell or LinkAndCell in code raises an Obsolete build warning, yet the stored
        /// values 2 and 5 still convert to them.
        /// </summary>
        public enum ZlDataTagType
        {
            None,
            Link,
            [Obsolete("统一为Link")]
            Cell,
            Area,
            Formula,
            [Obsolete("统一为Link")]
            LinkAndCell
        }
    }
}
