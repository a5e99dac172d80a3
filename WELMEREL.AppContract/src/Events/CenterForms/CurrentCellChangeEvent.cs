using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.CenterForms
{
    /// <summary>
    /// 当前编辑中Cell已经变化事件（简单点说：Cell换了） 
    /// 这通常发生打开表单，新建表单，修改表单名称之后
    /// </summary>
    public class CurrentCellChangeEvent : Event
    {
    }
}
