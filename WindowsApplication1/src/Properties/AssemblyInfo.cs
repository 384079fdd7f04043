using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("VELTEVIK-Beobachterwesen")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GardeLio.Tests")]
