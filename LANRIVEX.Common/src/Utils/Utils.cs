/*
 * Stateless static helpers grouped by theme. They cover creating random generators, enum and
 * number parsing, replacing values past a limit, and opening a file's folder in the platform
 * shell. They also cover JSON round-tripping through Newtonsoft.Json with default settings and
 * copying a file into a folder created on demand. CollectionUtils.Intermingle draws its generator
 * from RandomUtils.
 */
using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace LANRIVEX.Common.Utils
{
    /// <summary>
    /// 随机数工具
    /// </summary>
    public static class RandomUtils
    {
        /// <summary>
        /// 创建随机数生成器，每次使用不同的种子（连续调用也不重复）
        /// </summary>
        public static Random CreateRandom()
        {
            // Each generator is seeded from a fresh GUID's hash instead of a time-based default,
            // so generators created in quick succession get different seeds in practice.
            return new Random(Guid.NewGuid().GetHashCode());
        }
    }

    /// <summary>
    /// 枚举工具
    /// </summary>
    public static class EnumUtils
    {
        public static T Parse<T>(int value) where T : struct
        {
            // Enum.ToObject does not check that the value is a defined member; an undefined number
            // comes back as that raw value.
            return (T)Enum.ToObject(typeof(T), value);
        }

        public static T Parse<T>(string value, bool ignoreCase) where T : struct
        {
            // Throws when the name is unknown; a numeric string is also accepted.
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }
    }

    /// <summary>
    /// 转换工具
    /// </summary>
    public static class ConvertUtils
    {
        /// <summary>
        /// 转换为整数，失败时返回默认值
        /// </summary>
        public static int IntParse(string text, int defaultValue)
        {
            // Null, blank, non-numeric or out-of-range text all fall back to defaultValue.
            return int.TryParse(text, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// 转换为浮点数，失败时返回 null
        /// </summary>
        public static double? NullableDoubleParse(string text)
        {
            return double.TryParse(text, out var value) ? value : (double?)null;
        }
    }

    /// <summary>
    /// 数值工具
    /// </summary>
    public static class NumberUtils
    {
        /// <summary>
        /// 小于 limit 时变为 replacement
        /// </summary>
        public static T IfLtBecome<T>(T value, T limit, T replacement) where T : IComparable<T>
        {
            // Example: IfLtBecome(-3, 0, 0) gives 0, while IfLtBecome(5, 0, 0) stays 5.
            return value.CompareTo(limit) < 0 ? replacement : value;
        }

        /// <summary>
        /// 大于 limit 时变为 replacement
        /// </summary>
        public static T IfGtBecome<T>(T value, T limit, T replacement) where T : IComparable<T>
        {
            return value.CompareTo(limit) > 0 ? replacement : value;
        }
    }

    /// <summary>
    /// 计算机工具
    /// </summary>
    public static class ComputerUtils
    {
        /// <summary>
        /// 打开文件所在文件夹并选中文件（Linux 下只打开文件夹）
        /// </summary>
        public static void OpenFolderAndSelectFile(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // /select opens Explorer with the file highlighted; the path is quoted so spaces
                // survive.
                Process.Start("explorer.exe", $"/select,\"{path}\"");
            }
            else
            {
                // Passes the containing folder rather than the file, so xdg-open shows the folder
                // instead of opening the file itself.
                Process.Start("xdg-open", $"\"{Path.GetDirectoryName(Path.GetFullPath(path))}\"");
            }
        }

        /// <summary>
        /// 临时文件夹（已存在、可写）
        /// </summary>
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }
    }

    /// <summary>
    /// JSON 工具
    /// </summary>
    public static class JsonUtils
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>
    /// 文件工具
    /// </summary>
    public static class IOUtils
    {
        /// <summary>
        /// 复制文件，目标文件夹不存在时先创建
        /// </summary>
        public static void CopyFile(string source, string target, bool overwrite)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            File.Copy(source, target, overwrite);
        }
    }
}
