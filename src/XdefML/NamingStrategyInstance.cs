/*
 * Naming-strategy value that adds one concrete nullable Index to the inherited base name and
 * delimiters. Constructors copy those from a strategy base and take the index from an explicit
 * argument or from the source's StartIndex.
 */
namespace IXVIVEL.XdefML
{
   using System;
   using Common.DataTypes;
   internal class NamingStrategyInstance : NamingStrategy,INamingStrategyInstance
   {
      internal NamingStrategyInstance ():base()
      {}
      internal NamingStrategyInstance(INamingStrategyBase namingStrategyBase):base()
      {
         BaseName = namingStrategyBase.BaseName;
         StartDelimiter = namingStrategyBase.StartDelimiter;
         EndDelimiter = namingStrategyBase.EndDelimiter;
         if (namingStrategyBase is INamingStrategy && (namingStrategyBase as INamingStrategy).StartIndex.HasValue)
            Index = (namingStrategyBase as INamingStrategy).StartIndex;

      }
      internal NamingStrategyInstance(int instanceIndex):base()
      {
         Index = instanceIndex;
      }
      /// <summary>
      /// Runs the copying constructor first, so the explicit index overrides any StartIndex it
      /// copied.
      /// </summary>
      internal NamingStrategyInstance(INamingStrategyBase namingStrategyBase, int instanceIndex):this(namingStrategyBase)
      {
         Index = instanceIndex;
      }
      #region INamingStrategyInstance Members

      public int? Index { get; private set; }

      #endregion
   }
}
