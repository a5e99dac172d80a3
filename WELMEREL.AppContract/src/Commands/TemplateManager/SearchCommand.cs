/*
 * Has the same members as ProjectManager.SearchCommand, except that its callback receives Mbs.Info
 * rather than Projects.Info.
 */
using System;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using WELMEREL.Contract.Entities.Mbs;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    public class SearchCommand : Command
    {
        public string Keywords { get; set; }
        public bool SearchOnTitle { get; set; }
        public bool SearchOnCell { get; set; }

        public Action<Info> ReceiveSearchedInfoCallback { get; set; }

        /// <summary>
        /// An XFunc&lt;bool&gt; checked to decide whether searching goes on.
        /// </summary>
        public XFunc<bool> CheckContinueFunc { get; set; }
    }
}
