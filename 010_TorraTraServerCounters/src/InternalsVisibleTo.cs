using System.Runtime.CompilerServices;

// The tests check the conversions and counter rules directly.
[assembly: InternalsVisibleTo("Tests")]
