using System.Runtime.CompilerServices;

// The tests (tests/Tests.csproj) drive the configurator's own forms and settings.
[assembly: InternalsVisibleTo("Tests")]
