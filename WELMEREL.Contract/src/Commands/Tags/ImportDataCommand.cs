/*
 * Carries a versioned batch of Alias, TagInfo and TagValue lists as one bus command; each list
 * stays null until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Tags;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Tags
{
    public class ImportDataCommand : Command
    {
        public int DataVersion { get; set; }
        public List<Alias> Aliases { get; set; }
        public List<TagInfo> TagInfos { get; set; }
        public List<TagValue> TagValues { get; set; }
    }
}
