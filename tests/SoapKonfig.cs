using System;
using System.Configuration;
using System.Reflection;
using Xunit.Sdk;

[assembly: GardeLio.Tests.SoapKonfig]

namespace GardeLio.Tests
{
    // Mono: the first SOAP proxy (even its constructor) switches ConfigurationManager over to
    // System.Web's configuration, which in the test host no longer reads GardeLio.Tests.dll.config
    // (the appSettings of the client database and the SQL Server). Before the first test, run that
    // switch once and keep the test's own configuration.
    [AttributeUsage(AttributeTargets.Assembly)]
    public class SoapKonfig : BeforeAfterTestAttribute
    {
        private static bool bErledigt;

        public override void Before(MethodInfo methodUnderTest)
        {
            if (bErledigt)
                return;
            FieldInfo f = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object oAlt = f.GetValue(null);
            typeof(System.Web.Configuration.WebConfigurationManager).GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            f.SetValue(null, oAlt);
            // Both programs read their files beside the host, whichever test runs first.
            VersiegelungTests.NebenExe("lang/spielbericht/Deutsch.lang");
            VersiegelungTests.NebenExe("data/gcbow.sql");
            VersiegelungTests.NebenExe("data/EigeneKader.xml");
            bErledigt = true;
        }
    }
}
