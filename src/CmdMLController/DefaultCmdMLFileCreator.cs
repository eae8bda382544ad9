using System;
using System.IO;
using System.Text;

namespace IXVIVEL.CmdMLController
{
  /// <summary>
  /// Creates an empty file for an automated application.
  /// </summary>
  public static class DefaultCmdMLFileCreator
  {
    /// <value>
    /// Provides a default sub-directory to use for a CmdML file.
    /// </value>
    const string CMDML_SUBDIR = "CmdML";

    /// <value>
    /// Provides the suffix to append to the name of the applicaton.
    /// </value>
    const string CMDML_FILENAME_SUFFIX = "_CmdML.xml";

    /// <summary>
    /// Creates a CmdML file at specified path.  
    /// </summary>
    /// <exception cref="ArgumentNullException">
    /// When the specified <paramref name="absoluteApplicationPath"/> is null.
    /// When the specified <paramref name="applicationName"/> is null.
    /// </exception>
    /// <param name="absoluteApplicationPath">
    /// The application path to where this application resides.  
    /// For example: c:\program files\myprogram
    /// </param>
    /// <param name="applicationName">Name of the application.</param>
    /// <returns>
    /// The fully qualified path with the filename appended to the end.
    /// </returns>
    public static string CreateCmdMLFile(string absoluteApplicationPath, string applicationName)
    {
      if(string.IsNullOrEmpty(absoluteApplicationPath))
        throw new ArgumentNullException("absoluteApplicationPath");

      if(string.IsNullOrEmpty(applicationName))
        throw new ArgumentNullException("applicationName");

      // Path.Combine returns the second part alone when that part is rooted, so a rooted
      // applicationName drops the application path.
      string pathToCmdMLSubDirectory = Path.Combine(absoluteApplicationPath, CMDML_SUBDIR);
      StringBuilder appendedPath     = new StringBuilder(applicationName).Append(CMDML_FILENAME_SUFFIX);

      string fullyQualifiedPathWithFile = Path.Combine(pathToCmdMLSubDirectory, appendedPath.ToString());

      // CreateDirectory does nothing if the folder already exists, and creates any missing parent
      // folders.
      Directory.CreateDirectory(pathToCmdMLSubDirectory);

      // FileMode.Create truncates an existing file to zero length, so calling this again wipes a
      // settings file that is already there.
      FileStream newCmdMLFile = File.Open(fullyQualifiedPathWithFile, FileMode.Create);
      newCmdMLFile.Close();
      
      return fullyQualifiedPathWithFile;
    }
  }
}
