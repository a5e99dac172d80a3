using System.Collections.Generic;

namespace WELMEREL.Contract.Configs
{
    /// <summary>
    /// Fixed profession list keyed 1 to 11; the keys are stored as ProfessionId.
    /// </summary>
    public static class Professions
    {
        static Dictionary<int, string> _ProfessionsNames;

        /// <summary>
        /// Built once before first use, so later reads need no locking.
        /// </summary>
        static Professions()
        {
            _ProfessionsNames = new Dictionary<int, string>();
            _ProfessionsNames.Add(1, "房建");
            _ProfessionsNames.Add(2, "市政");
            _ProfessionsNames.Add(3, "园林");
            _ProfessionsNames.Add(4, "水利");
            _ProfessionsNames.Add(5, "公路");
            _ProfessionsNames.Add(6, "安全");
            _ProfessionsNames.Add(7, "人防");
            _ProfessionsNames.Add(8, "土地整治整理");
            _ProfessionsNames.Add(9, "电力电网");
            _ProfessionsNames.Add(10, "工业设备及管道");
            _ProfessionsNames.Add(11, "水运");
        }

        /// <summary>
        /// Returns the shared dictionary itself, so any change made through it affects every
        /// caller.
        /// </summary>
        public static Dictionary<int, string> ProfessionNames { get { return _ProfessionsNames; } }
    }
}
