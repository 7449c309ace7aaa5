using System.Runtime.CompilerServices;

// The tests point the web services' settings at the local stand-in server.
[assembly: InternalsVisibleTo("Tests")]
