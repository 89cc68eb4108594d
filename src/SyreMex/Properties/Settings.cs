/*
 * Keeps per-user flags and connection choices through the .NET application settings system;
 * callers reach them through the shared Default instance. Each property reads and writes the base
 * indexer under its own name, so renaming a property means changing its string too. A stored value
 * that no longer matches a property is not read.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace SyreMex.Properties
{
    // The user settings of the toolkit
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that calls from different threads are
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this same object, so a change made through it is seen everywhere
        /// before Save writes it out.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        // Mono saves a setting still at its default as an empty value, which then reads back empty: each is set to what it reads first
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>
        /// User-scoped, so each user keeps a separate value; it reads false until set and saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool unlockedFenleTec
        {
            get { return (bool)this["unlockedFenleTec"]; }
            set { this["unlockedFenleTec"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool unlockedFenleTecDev
        {
            get { return (bool)this["unlockedFenleTecDev"]; }
            set { this["unlockedFenleTecDev"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool unlockedSuperuser
        {
            get { return (bool)this["unlockedSuperuser"]; }
            set { this["unlockedSuperuser"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool unlockedRemoteAdmin
        {
            get { return (bool)this["unlockedRemoteAdmin"]; }
            set { this["unlockedRemoteAdmin"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool lastGWConnectionTCP
        {
            get { return (bool)this["lastGWConnectionTCP"]; }
            set { this["lastGWConnectionTCP"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool frmGW_multipleRegviews
        {
            get { return (bool)this["frmGW_multipleRegviews"]; }
            set { this["frmGW_multipleRegviews"] = value; }
        }

        // where frmGW_ethernet sends the Ethernet modules' discovery query: this machine (255.255.255.255 searches the local network)
        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string ethernetDiscoveryAddress
        {
            get { return (string)this["ethernetDiscoveryAddress"]; }
            set { this["ethernetDiscoveryAddress"] = value; }
        }

        /// <summary>
        /// This property has no default value attribute, so it reads null until something assigns a
        /// collection.
        /// </summary>
        [UserScopedSetting]
        public StringCollection storedIPandPorts
        {
            get { return (StringCollection)this["storedIPandPorts"]; }
            set { this["storedIPandPorts"] = value; }
        }
    }
}
