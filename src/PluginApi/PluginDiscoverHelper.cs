using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using IXVIVEL.PluginApi.Properties;

namespace IXVIVEL.PluginApi
{
    /// <summary>
    /// Helper class to help with instantiating an AppDomain and provide 
    /// methods to discover available plugins.
    /// </summary>
    /// <remarks>Acts as exe to load in a new AppDomain to
    /// discover external dlls without re-loading the plugin discovery assembly.</remarks>
	internal class PluginDiscoverHelper : MarshalByRefObject
	{
        /// <summary>
        /// The HRESULT returned when a file is not a managed assembly; such files are skipped
        /// quietly.
        /// </summary>
        const int COR_E_ASSEMBLYEXPECTED = unchecked((int)0x80131018);  //-2146234344;

		IPluginFactory factory;
		IAssemblyLoader loader;
		bool cancelAssembly;
        bool cancelAll;
        
        public delegate void LoaderExceptionHandler(object sender, ref LoaderExceptionCachedEventArgs args);
        public event LoaderExceptionHandler AssemblyLoadError;
        public event LoaderExceptionHandler TypeLoadError;
        /// <summary>
        /// The arguments are passed by reference, so handlers can set the cancel flags, and these
        /// are read back after the call.
        /// </summary>
        private void OnAssemblyLoadError(LoaderExceptionCachedEventArgs args)
        {
            LoaderExceptionHandler h = AssemblyLoadError;
            if (h != null)
            {                
                h(this, ref args);
                cancelAssembly = args.CancelAssembly;
                cancelAll = args.CancelAll;
            }
        }

        /// <summary>
        /// The cancel flags are shared with assembly errors; a type error can cancel the current
        /// assembly or the whole scan.
        /// </summary>
        private void OnTypeLoadError(LoaderExceptionCachedEventArgs args)
        {
            LoaderExceptionHandler h = TypeLoadError;
            if (h != null)
            {
                h(this, ref args);
                cancelAssembly = args.CancelAssembly;
                cancelAll = args.CancelAll;
            }
        }


        public PluginDiscoverHelper(IPluginFactory factory, IAssemblyLoader loader)
        {
            this.factory = factory;
            this.loader = loader;
        }

        /// <summary>
        /// Gets an array of implementations of given interfaces in the given assembly.
        /// </summary>
        /// <param name="interfaces">String array of interface names.</param>
        /// <param name="assemblyName">The name of the assembly.</param>
        public IPluginDictionary GetImplementationTypesFromAssembly( string[] interfaces, string assemblyName)
        {
            IPluginDictionary dic = new PluginDictionary();
            GetImplementationTypesFromAssembly( interfaces, dic, assemblyName);
            return dic;
        }

        /// <summary>
        /// Gets an array of implementations of given interfaces in the given folder.
        /// </summary>
        /// <param name="interfaces">String array of interface names.</param>
        /// <param name="folder">Start folder where discovery process begins.</param>
        /// <param name="filter">Filter for selecting assemblies in the folder.</param>
        /// <returns>Plugin array with all those IPlugin objects discovered.</returns>
        public IPluginDictionary GetImplementationTypesFromFolder(string[] interfaces, string folder, string filter)
        {
            // Reset for each scan; any handler can set it to stop before the next file.
            cancelAll = false;
            IPluginDictionary dic = new PluginDictionary();
            // Only the top folder is searched, with no subfolders.
            string[] array = Directory.GetFiles(folder, filter);
            foreach (string assembly in array)
            {
                GetImplementationTypesFromAssembly(interfaces, dic, assembly);
                if (cancelAll)
                    break;
            }
            return dic;
        }

        /// <summary>
        /// Discovers implemetation types on a given assembly.
        /// </summary>
        /// <param name="interfaces">Interfaces represented by their names.</param>
        /// <param name="dic">The dictionary where plugins will be stored.</param>
        /// <param name="assemblyName">The assembly where discovery process occurs.</param>
        private void GetImplementationTypesFromAssembly(string[] interfaces, IPluginDictionary dic, string assemblyName)
        {
            // Reset for each assembly, so cancelling one assembly does not stop the next one.
            cancelAssembly = false;
            //Add implementation types for each interface
            try
            {
                // A FileLoadException is taken as the file being busy and is retried up to 10
                // times, 10 ms apart, about 100 ms in all; after the last failure the assembly is
                // skipped with no error raised.
                int retrys = 10;

                while (retrys > 0)
                {
                    try
                    {
                        Assembly assembly = loader.LoadAssembly(assemblyName);
                        Type[] types = assembly.GetExportedTypes();
                        AddImplementationTypesToDictionary(types, interfaces, dic);
                        // Ends the retry loop once the assembly has been scanned.
                        retrys = 0;
                    }
                    catch (FileLoadException)
                    {
                        // busy - do a retry...
                        retrys--;
                        Thread.Sleep(10);
                    }
                }
            }
            catch (BadImageFormatException e)
            {
                // Ignore and continue
                // Check the reason,we might care..
                int result = Marshal.GetHRForException(e);
                // Native DLLs that match the filter show up here and are not reported.
                if (result != COR_E_ASSEMBLYEXPECTED)
                {
                    var dalEx = new DiscoverAssemblyLoadException(Resources.ErrorLoadingAssembly, assemblyName, e);
                    OnAssemblyLoadError(new LoaderExceptionCachedEventArgs(dalEx, dic));
                }
            }
            catch (DiscoverTypeLoadException)
            {
                // Duplicate-plugin errors are passed on so that the general handler below does not
                // turn them into assembly errors.
                throw;
            }
            catch (Exception ex)
            {
                var dalEx = new DiscoverAssemblyLoadException(Resources.ErrorLoadingAssembly, assemblyName, ex);
                OnAssemblyLoadError(new LoaderExceptionCachedEventArgs(dalEx, dic));
            }
        }


        /// <summary>
        /// Discovers implemetation types on an array with all types in an assembly.
        /// </summary>
        /// <param name="types">Array where types discovering process occurs.</param>
        /// <param name="interfaces">Interfaces represented by their names.</param>
        /// <param name="dictionary">Dictionary where plugins will be stored.</param>
        internal void AddImplementationTypesToDictionary(Type[] types, string[] interfaces, IPluginDictionary dictionary)
        {
            // Duplicates are gathered in one text, joined with " :: ", and thrown together after
            // every type has been checked.
            string duplicateNames = string.Empty;
            //Iterate over exported types.
            foreach (Type type in types)
            {
                try
                {
                    //Only public nonabstract classes take in count
                    if (type.IsPublic && type.IsClass && (!type.IsAbstract))
                    {
                        bool implementsAllInterfaces = true;
                        // A type must implement every listed interface; an empty list lets every
                        // public concrete class through.
                        foreach (string i in interfaces)
                        {
                            //if any of the interfaces is not implemented by given class
                            if (null == type.GetInterface(i))
                            {
                                implementsAllInterfaces = false;
                                break;
                            }
                        }

                        //IF all interfaces implemented.
                        if (implementsAllInterfaces)
                        {
                            IPlugin p = factory.Create();
                            if (p.SetUnderlyingType(type))
                            {
                                // The first assembly to define a name keeps it; later ones with
                                // the same name are only reported.
                                if (dictionary.ContainsKey(p.Name))
                                {
                                    //A plugin cannot be defined twice.
                                    if (!string.IsNullOrEmpty(duplicateNames))
                                        duplicateNames += " :: ";

                                    duplicateNames += p.Name + " defined in both " + p.AssemblyName + " and " + dictionary[p.Name].AssemblyName;
                                }
                                else
                                {
                                    dictionary.Add(p.Name, p);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one type is reported and the loop goes on with the next type
                    // unless a handler cancelled the assembly.
                    var dalex = new DiscoverTypeLoadException(Resources.ErrorLoadingType, ex);
                    OnTypeLoadError(new LoaderExceptionCachedEventArgs(dalex, dictionary));
                }

                //if an error handler cancelled this assembly, stop searching the remaining types.
                if (cancelAssembly)
                    break;
            }
            //If at least a clon has been detected, do wrap up
            if (!string.IsNullOrEmpty(duplicateNames))
            {
                // This is thrown past the assembly-level catch, so a duplicate ends the whole
                // folder scan.
                throw new DiscoverTypeLoadException(duplicateNames);
            }
        }
        
    }
}
