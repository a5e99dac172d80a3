/*
 * Carries only FinishAction, an XAction to run after the collection step.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    public class CollectionAllCommand : Command
    {
        /// <summary>
        /// 归集后执行的动作
        /// </summary>
        public XAction FinishAction { get; set; }

    }
}
