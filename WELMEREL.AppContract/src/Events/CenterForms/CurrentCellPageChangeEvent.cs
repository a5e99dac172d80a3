using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 当前编辑中Cell的页已经变化
    /// </summary>
    public class CurrentCellPageChangeEvent : Event
    {
    }
}
