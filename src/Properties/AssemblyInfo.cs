using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Gardavex Driver")]
[assembly: AssemblyProduct("Gardavex Driver")]
[assembly: ComVisible(false)]

// EntryPoint names the singleton mutex after this GUID.
[assembly: Guid("5b0d7c52-3f6e-4a8e-9d1c-2e7f4b6a9c31")]

// Application.ProductVersion, shown in the About window and sent as application_version.
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]

[assembly: InternalsVisibleTo("Gardavex.Driver.Tests")]
