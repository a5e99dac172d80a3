/*
 * Fixed lookup from profession number to display name, filled once by the static constructor
 * before first use.
 */
using System.Collections.Generic;

namespace WELMEREL.Contract.Configs
{
    public static class Professions
    {
        static Dictionary<int, string> _professionNames;

        /// <summary>
        /// Keys run from 1 to 11 with no gaps; Add throws on a duplicate key, so a new entry needs
        /// an unused number.
        /// </summary>
        static Professions()
        {
            _professionNames = new Dictionary<int, string>();
            _professionNames.Add(1, "房建");
            _professionNames.Add(2, "市政");
            _professionNames.Add(3, "园林");
            _professionNames.Add(4, "水利");
            _professionNames.Add(5, "公路");
            _professionNames.Add(6, "安全");
            _professionNames.Add(7, "人防");
            _professionNames.Add(8, "土地整治整理");
            _professionNames.Add(9, "电力电网");
            _professionNames.Add(10, "工业设备及管道");
            _professionNames.Add(11, "水运");
        }

        /// <summary>
        /// Returns the same instance every time, not a copy; indexing an absent key such as 0
        /// throws KeyNotFoundException, so TryGetValue suits ids from outside.
        /// </summary>
        public static Dictionary<int, string> ProfessionNames { get { return _professionNames; } }
    }
}
