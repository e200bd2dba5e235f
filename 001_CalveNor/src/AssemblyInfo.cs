using System.Reflection;

[assembly: AssemblyVersion("3.7.1.6")]
