/*
 * Thin wrappers over Microsoft.Win32 for reading, writing and deleting registry values and keys
 * under a chosen hive, CurrentUser unless another is given. Each call opens the hive with
 * RegistryView.Default, which follows the process's bitness, and disposes every key it opens.
 * Failures never escape: they are written to the console and turned into null or false, so those
 * results do not say why nothing happened.
 */
using System;
using Microsoft.Win32;

namespace Wallpaper.Helpers
{
    public static class RegistryHelper
    {
        /// <summary>
        /// 读取注册表项的值。
        /// </summary>
        /// <param name="keyPath">注册表项的路径。</param>
        /// <param name="valueName">要读取的值的名称。</param>
        /// <param name="rootKey">父键，默认为CurrentUser。</param>
        /// <returns>读取到的值。</returns>
        public static object ReadValue(string keyPath, string valueName, RegistryHive rootKey = RegistryHive.CurrentUser)
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(rootKey, RegistryView.Default))
                using (RegistryKey subKey = baseKey.OpenSubKey(keyPath))
                {
                    // Both a missing key and a missing value give null, the same result as an
                    // exception, so null alone does not tell these cases apart.
                    return subKey?.GetValue(valueName);
                }
            }
            catch (Exception ex)
            {
                LogError($"Error reading registry value: {keyPath}\\{valueName}", ex);
                return null;
            }
        }

        /// <summary>
        /// 向注册表项写入一个值。
        /// 如果该项不存在，则会创建。
        /// </summary>
        /// <param name="keyPath">注册表项的路径。</param>
        /// <param name="valueName">要写入的值的名称。</param>
        /// <param name="value">要写入的值。</param>
        /// <param name="rootKey">父键，默认为CurrentUser。</param>
        public static bool WriteValue(string keyPath, string valueName, object value, RegistryHive rootKey = RegistryHive.CurrentUser)
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(rootKey, RegistryView.Default))
                using (RegistryKey subKey = baseKey.CreateSubKey(keyPath))
                {
                    // CreateSubKey opens the key for writing, creating it and any missing parent
                    // keys first.
                    subKey?.SetValue(valueName, value);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error writing registry value: {keyPath}\\{valueName}", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除注册表项的某个值。
        /// </summary>
        /// <param name="keyPath">注册表项的路径。</param>
        /// <param name="valueName">要删除的值的名称。</param>
        /// <param name="rootKey">父键，默认为CurrentUser。</param>
        public static bool DeleteValue(string keyPath, string valueName, RegistryHive rootKey = RegistryHive.CurrentUser)
        {
            try
            {
                // The subkey is opened writable (second argument true), which DeleteValue
                // requires.
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(rootKey, RegistryView.Default))
                using (RegistryKey subKey = baseKey.OpenSubKey(keyPath, true))
                {
                    if (subKey == null) return false;
                    // With throwOnMissingValue set to false, an absent value still returns true,
                    // while an absent key returns false above.
                    subKey.DeleteValue(valueName, false);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error deleting registry value: {keyPath}\\{valueName}", ex);
                return false;
            }
        }

        /// <summary>
        /// 删除整个注册表项。
        /// </summary>
        /// <param name="keyPath">注册表项的路径。</param>
        /// <param name="rootKey">父键，默认为CurrentUser。</param>
        public static bool DeleteKey(string keyPath, RegistryHive rootKey = RegistryHive.CurrentUser)
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(rootKey, RegistryView.Default))
                {
                    // Removes the key together with all its subkeys; with false, an absent key is
                    // not an error and the method still returns true.
                    baseKey.DeleteSubKeyTree(keyPath, false);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error deleting registry key: {keyPath}", ex);
                return false;
            }
        }

        private static void LogError(string message, Exception exception)
        {
            // Writes the message followed by the exception's full text, including its stack trace.
            Console.WriteLine($"{message}\n{exception}");
        }
    }
}
