/*
 * Gives typed access to the program's application-scoped settings: two web-service URLs and the
 * address, user name and password for the update service. Each property reads its value by key
 * from the base settings collection. That collection loads the value from the config file and
 * falls back to the DefaultSettingValue attribute when the file has no entry. All properties are
 * read-only, so the values can be changed in the config file but not at run time. Callers go
 * through Default, one shared synchronized instance.
 */
namespace GardeLio.Spielbericht.Win.Properties
{
    /// <summary>
    /// Anwendungseinstellungen (app.config, Abschnitt applicationSettings); die Werte hier
    /// gelten, wenn die Datei den Eintrag nicht hat.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized; it is
        /// created once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// SpecialSetting.WebServiceUrl marks this value as the URL of a web service.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webservice.example/veltevikData.asmx")]
        public string Spielbericht_rmData_veltevikData
        {
            get
            {
                // The key string must match the property name exactly; for an unknown key the base
                // indexer throws instead of returning null.
                return ((string)(this["Spielbericht_rmData_veltevikData"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.webservice.example/veltevikSpielbericht.asmx")]
        public string Spielbericht_rmSpielbericht_veltevikSpielbericht
        {
            get
            {
                return ((string)(this["Spielbericht_rmSpielbericht_veltevikSpielbericht"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.updateserver.example/InHouse/UpdateService.asmx")]
        public string UpdateServiceUrl
        {
            get
            {
                return ((string)(this["UpdateServiceUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SERVICE_USER")]
        public string UpdateServiceUser
        {
            get
            {
                return ((string)(this["UpdateServiceUser"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SERVICE_PASSWORD")]
        public string UpdateServicePasswort
        {
            get
            {
                return ((string)(this["UpdateServicePasswort"]));
            }
        }
    }
}
