using System;
using System.Reflection;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Contains helper methods for dealing with assemblies. Works with both Windows and
    /// Linux paths for the assembly names.
    /// </summary>
    public static class AssemblyHelpers
    {
        public static string GetAssemblyPath(Type type)
        {
            string result = string.Empty;

            try
            {
                if (IsWindows())
                {
                    result = type.Assembly.CodeBase.Remove(0, "file:///".Length);
                }
                else
                {
                    result = type.Assembly.Location;
                }
            }
            catch (Exception)
            {
                // Any failure in the try block, including the platform check, lands here.
                result = type.Assembly.Location;
            }

            return result;
        }

        public static string GetAssemblyPath()
        {
            string result = string.Empty;

            try
            {
                if (IsWindows())
                {
                    // GetExecutingAssembly is the assembly holding this helper, not the caller's
                    // assembly.
                    result = Assembly.GetExecutingAssembly().CodeBase.Remove(0, "file:///".Length);
                }
                else
                {
                    result = Assembly.GetExecutingAssembly().Location;
                }
            }
            catch (Exception)
            {
                result = Assembly.GetExecutingAssembly().Location;
            }

            return result;
        }

        public static string GetAssemblyFolder()
        {
            string result = string.Empty;
            try
            {
                // The application base directory can differ from the folder this assembly was
                // loaded from.
                result = AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception)
            {
                result = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            return result;

        }

        private static bool IsWindows()
        {
            PlatformID pid = Environment.OSVersion.Platform;

            // Any of these four IDs counts as Windows; every other ID, such as Unix, returns
            // false.
            return (pid == PlatformID.Win32NT || pid == PlatformID.Win32S || pid == PlatformID.Win32Windows || pid == PlatformID.WinCE);
        }
    }
}
