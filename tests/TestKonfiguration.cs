using System;
using System.Configuration;
using System.Reflection;

namespace GardeLio.Tests
{
    static class TestKonfiguration
    {
        // Ein SOAP-Proxy (etwa in SpielerHinzufuegen) lädt System.Web, das unter Mono die Konfiguration
        // des Prozesses auf HttpConfigurationSystem umstellt; das findet die app.config des Testhosts
        // nicht. Vor Tests, die Einstellungen lesen, wird die normale Konfiguration wiederhergestellt.
        public static void Wiederherstellen()
        {
            FieldInfo konfig = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            if (konfig.GetValue(null).GetType().Name == "HttpConfigurationSystem")
            {
                konfig.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            }
        }
    }
}
