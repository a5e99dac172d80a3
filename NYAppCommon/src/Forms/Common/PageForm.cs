/*
 * Shows a web page below a read-only address box; each OpenUrl call swaps the script object before
 * navigating, so one form can be reused for many pages.
 */
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// 网页标签页。窗体从池中重复使用，每次OpenUrl替换页面和脚本对象。
    /// 地址栏始终显示当前地址，浏览器无法显示页面时也能看到打开的是哪个地址。
    /// </summary>
    public partial class PageForm : Form
    {
        public PageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开网页，页面脚本可通过window.external访问scriptObject
        /// </summary>
        public void OpenUrl(string url, object scriptObject)
        {
            UrlTextBox.Text = url;
            PageWebBrowser.ObjectForScripting = scriptObject;
            PageWebBrowser.Navigate(url);
        }
    }
}
