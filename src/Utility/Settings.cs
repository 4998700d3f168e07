/*
 * Keeps a few string values in the device's persistent settings store through the Plugin.Settings
 * library. Each static property reads or writes one fixed key, with nothing cached in between, so
 * values survive app restarts.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;

namespace Quanelio.Utility
{
    public static class Settings
    {
        /// <summary>
        /// This is evaluated on every access rather than stored, so each property call goes to the
        /// platform's current settings implementation.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;

        #region Setting Constants

        /// <summary>
        /// The stored key strings, not the property names, identify the saved data; renaming a key
        /// makes values already saved under the old key unreachable.
        /// </summary>
        const string LastUsedStudentIDSettingsKey = "last_parentid_key";
        const string LastUsedStudentMaskSettingsKey = "last_mask_key";
        const string LastUsedStudentEmailSettingsKey = "last_email_key";
        const string LastUsedStudentNameSettingsKey = "last_parentname_key";
        const string LastIsNewNotificationExistSettingsKey = "last_IsNotificationExist_key";
        const string LastUsedIsVisitorSettingsKey = "last_IsVisitor_key";
        const string LastUsedSwearSettingsKey = "last_IsSwear_key";

        /// <summary>
        /// Shared fallback for every getter, so a key that was never written reads as an empty
        /// string rather than null.
        /// </summary>
        static readonly string SettingsDefault = string.Empty;

        #endregion

        public static string LastUsedStudentID
        {
            get => AppSettings.GetValueOrDefault(LastUsedStudentIDSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedStudentIDSettingsKey, value);
        }
        public static string LastUsedStudentName
        {
            get => AppSettings.GetValueOrDefault(LastUsedStudentNameSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedStudentNameSettingsKey, value);
        }
        /// <summary>
        /// This is a plain string like the rest, so any yes/no meaning depends on the callers that
        /// write and read it.
        /// </summary>
        public static string LastUsedIsNotificationExist
        {
            get => AppSettings.GetValueOrDefault(LastIsNewNotificationExistSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastIsNewNotificationExistSettingsKey, value);
        }
        public static string LastUsedStudentEmail
        {
            get => AppSettings.GetValueOrDefault(LastUsedStudentEmailSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedStudentEmailSettingsKey, value);
        }
        public static string LastUsedStudentMask
        {
            get => AppSettings.GetValueOrDefault(LastUsedStudentMaskSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedStudentMaskSettingsKey, value);
        }
        public static string LastUsedIsVisitor
        {
            get => AppSettings.GetValueOrDefault(LastUsedIsVisitorSettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedIsVisitorSettingsKey, value);
        }
        public static string LastUsedSwear
        {
            get => AppSettings.GetValueOrDefault(LastUsedSwearSettingsKey, SettingsDefault);
            // AddOrUpdateValue replaces whatever was stored under the key before, so only the
            // latest value is kept.
            set => AppSettings.AddOrUpdateValue(LastUsedSwearSettingsKey, value);
        }
    }
}
