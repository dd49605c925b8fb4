using System.Runtime.CompilerServices;

// The tests (tests/SqlExplorer) drive the main window's own members.
[assembly: InternalsVisibleTo("Tests")]
