using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PelneNor
{
 /// -------------------
 /// Common
 /// -------------------
 [ComVisible(false)]
 internal class Common
 {
  /// ------------------
  /// GetExceptionMessage
  /// ------------------
  /// <summary>In order to get the error message of the identifier, to read PelneNor.Resource.resources. </summary>
  /// <param name="id">Identifier</param>
  internal static string GetExceptionMessage( string id )
  {
   // The base name must match the embedded resource "PelneNor.Resource" in this assembly, or every
   // lookup fails with MissingManifestResourceException.
   ResourceManager rm = new ResourceManager(
    "PelneNor.Resource",
    Assembly.GetExecutingAssembly() );
   // Uses the current UI culture and returns null when the identifier has no entry.
   return rm.GetString( id );
  }
 }
}
