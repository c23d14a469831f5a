using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Melridex.Tests")]
