namespace IXVIVEL.XdefML
{
   using System;
   using System.IO;
   using System.Xml;
   using System.Reflection;
   /// <summary>
   /// This class provides the plumbing that allows schemas to be loaded from an embedded resource file.  This allows schemaLocation tags to be to be resolved embeded resource assembly.
   /// The inherited base resolver allows the schema locations
   /// </summary>
   internal class SchemaLocationResolver : XmlUrlResolver
   {
      private readonly Assembly resourceAssembly;
      private readonly string resourceNamespace = string.Empty;

      internal SchemaLocationResolver(Assembly resourceAssembly)
      {
         if (resourceAssembly == null)
            throw new ArgumentNullException("resourceAssembly must not be null");

         this.resourceAssembly = resourceAssembly;
         // Defaults the resource prefix to this class's own namespace.
         resourceNamespace = GetType().Namespace;
      }

      internal SchemaLocationResolver(string resourceNamespace, Assembly resourceAssembly)
      {
         if (resourceAssembly == null)
            throw new ArgumentNullException("resourceAssembly must not be null");
         this.resourceAssembly = resourceAssembly;
         this.resourceNamespace = resourceNamespace;
      }

      public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
      {
         // Only file URIs are resolved; any other scheme returns null instead of fetching it.
         if (absoluteUri.IsFile)
         {
            string schemaName = Path.GetFileName(absoluteUri.AbsolutePath);
            // Returns null when no resource has this name.
            var stream = resourceAssembly.GetManifestResourceStream(string.Format("{0}.{1}", resourceNamespace, schemaName));
            return stream;
         }
         return null;
      }
   }
}
