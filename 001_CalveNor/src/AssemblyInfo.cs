using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("3.7.1.6")]
[assembly: InternalsVisibleTo("CalveNor.Tests")]
[assembly: InternalsVisibleTo("Example")]
