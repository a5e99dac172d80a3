using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NYEM2.Tests")]
