using System.Reflection;

// The version Help → About shows.
[assembly: AssemblyVersion("1.0.0.0")]
