/*
 * Returns true only when the cell's "global_baoyan_data" variable can be read and is non-empty,
 * which is the same test GetBaoYanSetting applies before deserializing.
 */
using LANRIVEX.Common.Utils;
using BraroRia.Utils;
using Newtonsoft.Json;
using AxCELL50Lib;
using System.Windows.Forms;

namespace BraroRia.BaoYan
{
    public class Utils
    {

        public static bool IsV2BaoYan(AxCell cell)
        {
            string content = null;
            if (cell.GetStringVar("global_baoyan_data", ref content))
            {
                if (!string.IsNullOrEmpty(content))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
