namespace veltalinSqlExplorer;
using System;
using TorraTra.Helper;

public class Icons : MarshalByRefObject,
                     ITools
{
  /// <summary>
  /// Null if the assembly has no resource with this name; the caller owns and disposes the returned
  /// stream.
  /// </summary>
  public  System.IO.Stream GetImages ()
  {
    System.Reflection.Assembly assembly;
    System.IO.Stream stream;

    // Get the current assembly
    assembly = System.Reflection.Assembly.GetExecutingAssembly ();

    // Create a stream form the contol icon in the assembly
    stream =
      assembly.GetManifestResourceStream ("veltalinSqlExplorer.c-treeSqlExplorer.ico");
    return stream;
  }
}
