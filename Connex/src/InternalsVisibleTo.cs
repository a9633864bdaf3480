// The test project (tests/, assembly Connex.Tests) opens the program's internal dialogs.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Connex.Tests")]
