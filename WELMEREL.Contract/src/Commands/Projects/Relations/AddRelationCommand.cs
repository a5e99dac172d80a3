/*
 * Links one InfoId in a project database to a list of relation items.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.Contract.Commands.Projects.Relations
{
    public class AddRelationCommand : Command
    {
        public string DbPath { get; set; }

        public string InfoId { get; set; }

        public List<RelationItem> Relations { get; set; }

        /// <summary>
        /// Each item carries its own InfoId; DateDiffer is nullable, while an unset SortNo is 0.
        /// </summary>
        public class RelationItem
        {
            public string InfoId { get; set; }

            public int? DateDiffer { get; set; }

            public int SortNo { get; set; }
        }
    }
}
