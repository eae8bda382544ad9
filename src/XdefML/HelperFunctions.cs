/*
 * Serializes model objects from the IXVIVEL.Common data types (settings collections, channel
 * groups, channels, processes, specifications, generic packages and value constraints) into
 * XElement trees. It also removes matching elements from such trees and provides small comparison
 * and parsing helpers. Most builders first create a bare element with its attributes, then wrap it
 * in a part from XdefMLPartBuilder or a model class and copy each member of the source into the
 * wrapper's collections, returning the element rather than the wrapper. The two static namespaces
 * are shared by every method: structural elements use the xidML namespace and attributes and
 * constraint elements mostly use the default one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using IXVIVEL.Common.DataTypes;

namespace IXVIVEL.XdefML
{
    internal static partial class HelperFunctions
    {
        /// <summary>
        /// Default namespace, read once from NamespaceManager when the class is first used; names
        /// attributes, constraint elements and the *.Name and *.VendorName wrapper elements.
        /// </summary>
        private static XNamespace dns = NamespaceManager.defaultNamespace;
        /// <summary>
        /// xidML namespace for structural elements such as Settings, ChannelGroup, Process,
        /// Channel, Link, Specification, Parameter and Mapping.
        /// </summary>
        private static XNamespace xidns = NamespaceManager.xidMLNamespace;

        /// <summary>
        /// Sequence equality using the type's default equality comparer; it defers to the comparer
        /// overload below.
        /// </summary>
        internal static bool IsEqualTo<T>(this IEnumerable<T> left, IEnumerable<T> right)
        {
            return left.IsEqualTo(right, EqualityComparer<T>.Default);
        }
        /// <summary>
        /// Walks left while advancing an enumerator over right in step, so the two sequences must
        /// match item by item in order. Two references to the same sequence, including two nulls,
        /// are equal, and a single null is not. Example: [1,2] against [1,2,3] passes both items,
        /// then fails the trailing MoveNext check; [1,2,3] against [1,2] fails when the enumerator
        /// runs out on the third item.
        /// </summary>
        internal static bool IsEqualTo<T>(this IEnumerable<T> left, IEnumerable<T> right,
                                               IEqualityComparer<T> comparer)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            using (var leftIter = right.GetEnumerator())
            {
                foreach (var leftItem in left)
                {
                    if (!leftIter.MoveNext() ||
                        !comparer.Equals(leftItem, leftIter.Current))
                    {
                        return false;
                    }
                }
                // Left is exhausted, so any remaining item in right means right is longer.
                if (leftIter.MoveNext())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a constraint to its element name by testing interfaces in a fixed order, so an
        /// object implementing several of them gets the first match. An object matching none of
        /// them yields an empty string. The six names are the same ones IsValidConstraintType
        /// accepts.
        /// </summary>
        internal static string GetStringName(this IValueCoreConstraints constriant)
        {
            string retVal = string.Empty;

            if(constriant is IRange)
                return "Range";
            else if (constriant is IFixedValue)
                return "Fixed";
            else if (constriant is ISelections)
                return "Selections";
            else if (constriant is IDerived)
                return "Derived";
            else if (constriant is IReference)
                return "Reference";
            else if (constriant is IVariableString)
                return "VariableString";
            else
                return retVal;
        }

        /// <summary>
        /// Builds a Settings element for a settings collection and recursively for its nested
        /// collections. Children are added in this order: descriptions, then each setting, then one
        /// Settings element per nested collection.
        /// </summary>
        internal static XElement CreateXElement<T>(this ISettingsCollection<T> sc) where T:ISettingBase
        {
            // XElement drops null content, so GroupName is written only when it is neither null
            // nor empty.
            XElement settingsGroup =
            new XElement(xidns + "Settings",
                string.IsNullOrEmpty(sc.GroupName) ? null : new XAttribute(dns + "GroupName", sc.GroupName));

            var descriptionCollection = XdefMLPartBuilder.BuildDescriptionCollection(settingsGroup);
            foreach (var d in sc.Descriptions)
            {
                descriptionCollection.Add(d);
            }
            
            foreach (var s in sc)
            {
                // The builder used to wrap each appended setting is chosen from T: link-setting
                // collections get the ILinkSetting builder, and all others get the plain ISetting
                // builder. IsDerivedFrom<T, ILinkSetting>() is fixed for a given T, so every
                // setting in one collection uses the same builder.
                CreateAppendXElement(s, settingsGroup, IsDerivedFrom<T, ILinkSetting>() ? (Func<XElement, ISettingBase>)XdefMLPartBuilder.BuildSetting<ILinkSetting> : XdefMLPartBuilder.BuildSetting<ISetting>);
            }

            foreach (var sg in sc.SettingCollections)
            {
                // Recursion: each nested collection becomes its own Settings element below this
                // one, to any depth.
                settingsGroup.Add(
                    CreateXElement(sg)
                );
            }

            return settingsGroup;
        }

        /// <summary>
        /// Builds a ChannelGroup element whose name is written as a Value attribute inside
        /// ChannelGroup.Name. Every other member of the source group is copied through a
        /// ChannelGroup wrapper built on retVal, and only retVal is returned, so the copies have to
        /// land in that element.
        /// </summary>
        internal static XElement CreateXElement(this IChannelGroup channelGroup)
        {
            
            var retVal = new XElement(xidns + "ChannelGroup",
                new XElement(dns + "ChannelGroup.Name",
                    channelGroup.Name.CreateElement((XName)"Value", (n,v) => new XAttribute(n, v), true)
                )
            );

            var cg = new ChannelGroup(retVal);
            
            foreach (var c in channelGroup.Channels)
            {
                cg.Channels.Add(c);
            }
            // Nested channel groups sit under Channels, so they are copied through the wrapper's
            // Channels.ChannelGroups collection.
            foreach (var cg1 in channelGroup.Channels.ChannelGroups)
            {
                cg.Channels.ChannelGroups.Add(cg1);
            }

            foreach (var d in channelGroup.Descriptions)
                cg.Descriptions.Add(d);

            foreach (var p in channelGroup.Parameters)
                cg.Parameters.Add(p);

            foreach (var s in channelGroup.Settings)
                cg.Settings.Add(s);


            // Besides the individual settings, the settings block carries a group name,
            // descriptions and nested collections, and each of these is copied separately.
            cg.Settings.GroupName = channelGroup.Settings.GroupName;

            foreach (var d in channelGroup.Settings.Descriptions)
                cg.Settings.Descriptions.Add(d);

            foreach (var sg in channelGroup.Settings.SettingCollections)
            {
                cg.Settings.SettingCollections.Add(sg);
            }

            foreach (var p in channelGroup.Processes)
                cg.Processes.Add(p);

            foreach (var s in channelGroup.Specifications)
                cg.Specifications.Add(s);

            return retVal;
        }

        /// <summary>
        /// Always returns a Link/Packages/Generic skeleton. A null definition gets the empty
        /// skeleton; otherwise the package part is built on the Link root and filled from the
        /// source.
        /// </summary>
        internal static XElement CreateXElement(this IGenericPackageDefinition genericPackage)
        {
            
            var retVal = CreateGenericPackageDefinitioXElement();

            if (genericPackage==null)
                return retVal;

            var gpd = XdefMLPartBuilder.BuildGenericPackage(retVal);

            foreach (var d in genericPackage.Descriptions)
                gpd.Descriptions.Add(d);

            // Scalar properties are assigned through the wrapper's setters. Properties.Settings is
            // then copied the same way as the settings block of a channel group.
            gpd.Type = genericPackage.Type;
            gpd.Subtype = genericPackage.Subtype;
            gpd.PlaceParametersContiguously = genericPackage.PlaceParametersContiguously;
            gpd.ExampleName = genericPackage.ExampleName;

                    foreach (var s in genericPackage.Properties.Settings)
                        gpd.Properties.Settings.Add(s);

            gpd.Properties.Settings.GroupName = genericPackage.Properties.Settings.GroupName;

            foreach (var d in genericPackage.Properties.Settings.Descriptions)
                gpd.Properties.Settings.Descriptions.Add(d);


                foreach (var sg in genericPackage.Properties.Settings.SettingCollections)
                {
                    gpd.Properties.Settings.SettingCollections.Add(sg);
                }

            return retVal;
        }

        /// <summary>
        /// Creates the fixed three-level Link &gt; Packages &gt; Generic skeleton in the xidML
        /// namespace, with no attributes.
        /// </summary>
        internal static XElement CreateGenericPackageDefinitioXElement()
        {
            return new XElement(xidns + "Link",
                        new XElement(xidns + "Packages",
                            new XElement(xidns + "Generic")
                        )
                    );
        }

        /// <summary>
        /// Builds a Process element with a Process.VendorName child built from the naming strategy
        /// and an optional Number attribute. Descriptions, parameters and the settings block are
        /// then copied through a Process wrapper built on retVal.
        /// </summary>
        internal static XElement CreateXElement(this IProcess process)
        {
            

            var retVal = new XElement(xidns + "Process",
                process.VendorName.CreateElement(n => n.CreateXElement("Process.VendorName"), true, "Process.VendorName"),
                process.Number.CreateElement(n => new XAttribute(dns + "Number", n))
            );

            var pc = new Process(retVal);

            foreach (var d in process.Descriptions)
                pc.Descriptions.Add(d);

            foreach (var p in process.Parameters)
                pc.Parameters.Add(p);

            foreach (var s in process.Settings)
                pc.Settings.Add(s);

            pc.Settings.GroupName = process.Settings.GroupName;

            foreach (var d in process.Settings.Descriptions)
                pc.Settings.Descriptions.Add(d);

            foreach (var sg in process.Settings.SettingCollections)
            {
                pc.Settings.SettingCollections.Add(sg);
            }

            return retVal;
        }

        /// <summary>
        /// Adds each collection from sgs to the target collection in order; despite its name, it
        /// makes no nested calls itself.
        /// </summary>
        private static void AddSettingsRecursively(this IEnumerable<ISettingsCollection<ISetting>> sgs, ISimpleCollection<ISettingsCollection<ISetting>> settingsGroup)
        {
            foreach (var sg in sgs)
            {
                settingsGroup.Add(sg);
            }
        }

        /// <summary>
        /// The dynamic cast defers overload resolution to run time, so the CreateXElementForMe
        /// overload matching the constraint's concrete type is called. An object matching none of
        /// them, or more than one equally well, fails with a runtime binder exception instead of a
        /// compile error.
        /// </summary>
        internal static XElement CreateXElement(this IValueCoreConstraints constriant)
        {
            return CreateXElementForMe((dynamic)constriant);
        }

        /// <summary>
        /// The Derived and Reference overloads return null; passed into an XElement constructor,
        /// that null adds nothing.
        /// </summary>
        static private XElement CreateXElementForMe(IDerived derived)
        {
            return null;
        }

        static private XElement CreateXElementForMe(IReference reference)
        {
            return null;
        }

        /// <summary>
        /// Fixed constraint: Value comes from CreateElement. The two conditional attributes are
        /// written whenever they are not null, which includes empty strings.
        /// </summary>
        static private XElement CreateXElementForMe(IFixedValue fixedValue)
        {
            return new XElement(dns + "Fixed",
                    fixedValue.Value.CreateElement(fv => new XAttribute((XName)"Value", fv), true, "Value"),
                    fixedValue.ConditionalSettingName != null ?
                        new XAttribute((XName)"ConditionalSetting", fixedValue.ConditionalSettingName) 
                        : null,
                    fixedValue.ConditionalSettingValue != null ?
                        new XAttribute((XName)"ConditionalValue", fixedValue.ConditionalSettingValue) 
                        : null
                );
        }

        /// <summary>
        /// Range constraint: Maximum and Minimum come from CreateElement. StepSize is written only
        /// when it has a value, and the conditional attributes follow the same not-null rule as
        /// Fixed.
        /// </summary>
        static private XElement CreateXElementForMe(IRange range)
        {
            return new XElement(dns + "Range", 
                    range.Maximum.CreateElement(mx => new XAttribute((XName)"Maximum", mx), true, "Maximum"), 
                    range.Minimum.CreateElement(mn => new XAttribute((XName)"Minimum", mn), true, "Minimum"), 
                    range.StepSize.HasValue ? 
                        new XAttribute((XName)"StepSize", range.StepSize) 
                        : null,
                    range.ConditionalSettingName != null ?
                        new XAttribute((XName)"ConditionalSetting", range.ConditionalSettingName)
                        : null,
                    range.ConditionalSettingValue != null ?
                        new XAttribute((XName)"ConditionalValue", range.ConditionalSettingValue)
                        : null
                );
        }

        /// <summary>
        /// Selections constraint with one Selection child per item, in enumeration order, each
        /// holding the item's Value as text.
        /// </summary>
        static private XElement CreateXElementForMe(ISelections selections)
        {
            // An empty Selections element is refused: the method throws before building anything.
            if (selections.Count() < 1)
            {
                throw new MandatoryElementNotSpecifiedException("The Selections constraint contains no Selection items constraints");
            }
            return new XElement(dns + "Selections",
                    from s in selections
                    select new XElement(dns + "Selection", s.Value),
                    selections.ConditionalSettingName != null ?
                        new XAttribute((XName)"ConditionalSetting", selections.ConditionalSettingName) 
                        : null,
                    selections.ConditionalSettingValue != null ?
                        new XAttribute((XName)"ConditionalValue", selections.ConditionalSettingValue) 
                        : null
                );
        }

        /// <summary>
        /// VariableString constraint. Unlike Fixed and Range, the string attributes here are
        /// skipped when empty as well as when null. The size attributes are written whenever they
        /// are not null.
        /// </summary>
        static private XElement CreateXElementForMe(IVariableString vs)
        {
            return new XElement(dns + "VariableString",
                    vs.Encoding.HasValue ?
                        new XAttribute((XName)"Encoding", vs.Encoding.Value.ToString("g").Replace('_', '-')) 
                        : null, 
                    vs.MaximumSizeInBytes != null ? 
                        new XAttribute((XName)"MaximumSizeInBytes", vs.MaximumSizeInBytes) 
                        : null, 
                    vs.MinimumSizeInBytes != null ?
                        new XAttribute((XName)"MinimumSizeInBytes", vs.MinimumSizeInBytes) 
                        : null, 
                    !string.IsNullOrEmpty(vs.RegularExpression) ?
                        new XAttribute((XName)"RegularExpression", vs.RegularExpression) 
                        : null,
                    !string.IsNullOrEmpty(vs.ConditionalSettingName) ?
                        new XAttribute((XName)"ConditionalSetting", vs.ConditionalSettingName) 
                        : null,
                    !string.IsNullOrEmpty(vs.ConditionalSettingValue) ?
                        new XAttribute((XName)"ConditionalValue", vs.ConditionalSettingValue) 
                        : null
                );
        }

        /// <summary>
        /// Builds a Specification element with Name and Value children in the xidML namespace and
        /// appends it to parent. It then wraps the element with creator, copies the descriptions
        /// through the wrapper, and returns the wrapper rather than the element.
        /// </summary>
        internal static ISpecification CreateAppendXElement(this ISpecification specification, XElement parent, Func<XElement, ISpecification> creator)
        {
            var elem = new XElement(xidns + "Specification",
                specification.Name.CreateElement(n => new XElement(xidns + "Name", n), true, "Name"),
                specification.Value.CreateElement(v => new XElement(xidns + "Value", v), true, "Value")
            );

            // Attaching elem before calling creator means the returned wrapper sits on an element
            // that is already part of parent's tree.
            parent.Add(elem);
            
            var s = creator(elem);

            foreach (var d in specification.Descriptions)
            {
                s.Descriptions.Add(d);
            }
            return s;
        }

        /// <summary>
        /// Builds a Channel element with optional Type and Number attributes and a Direction
        /// attribute. It also adds a Channel.VendorName element holding an empty NamingStrategy,
        /// which is filled in afterwards through a part wrapper.
        /// </summary>
        static internal XElement CreateXElement(this IChannel channel)
        {
            var retVal = new XElement(xidns + "Channel",
                    channel.ChannelType.CreateElement(t => new XAttribute(dns + "Type", t)),
                    channel.Number.CreateElement(n => new XAttribute(dns + "Number", n)),
                    channel.Direction.CreateElement(d => new XAttribute((XName)"Direction", ((ChannelDirection)d).ToString("g"))),
                    new XElement(dns + "Channel.VendorName",
                        new XElement(dns + "NamingStrategy")
                    )
                );

            // The empty NamingStrategy placeholder added above is wrapped here, and its five
            // properties are set one by one from the channel's vendor name.
            var namingStrategy = XdefMLPartBuilder.BuildNamingStrategy(retVal.Element(dns + "Channel.VendorName").Element(dns + "NamingStrategy"));
            namingStrategy.StartIndex = channel.VendorName.StartIndex;
            namingStrategy.BaseName = channel.VendorName.BaseName;
            namingStrategy.EndDelimiter = channel.VendorName.EndDelimiter;
            namingStrategy.StartDelimiter = channel.VendorName.StartDelimiter;
            namingStrategy.Increment = channel.VendorName.Increment;

            // The channel part wraps retVal itself. Descriptions, settings, specifications,
            // parameters and processes are copied item by item through it.
            var channelInternal = XdefMLPartBuilder.BuildChannel(retVal);

            foreach (var d in channel.Descriptions)
                channelInternal.Descriptions.Add(d);

            foreach (var s in channel.Settings)
                channelInternal.Settings.Add(s);

            
                channelInternal.Settings.GroupName = channel.Settings.GroupName;

                foreach (var d in channel.Settings.Descriptions)
                    channelInternal.Settings.Descriptions.Add(d);

                foreach (var sg in channel.Settings.SettingCollections)
                {
                    channelInternal.Settings.SettingCollections.Add(sg);
                }
            

            foreach (var s in channel.Specifications)
                channelInternal.Specifications.Add(s);

            foreach (var p in channel.Parameters)
                channelInternal.Parameters.Add(p);

            foreach (var p in channel.Processes)
                channelInternal.Processes.Add(p);

            // SupportedPackages and GenericPackageDefinition are handed over as whole objects
            // through the part's setters, not copied item by item.
            channelInternal.SupportedPackages = channel.SupportedPackages;
            channelInternal.GenericPackageDefinition = channel.GenericPackageDefinition;

            return retVal;
        }

        /// <summary>
        /// Writes the common core-constraint attributes on a new element with the given name.
        /// DefaultValue, Publishable and Debug appear only when set, while DataType is always
        /// written using the "g" format. Any optionalAttributes follow them, in the order given.
        /// </summary>
        internal static XElement CreateXElement(this ICoreConstraints constriants, XName elementName, params XAttribute[] optionalAttributes)
        {
            return new XElement(elementName,
                    constriants.Default != null ?
                        new XAttribute(dns + "DefaultValue", constriants.Default) 
                        : null, 
                    constriants.Publishable.HasValue ? 
                        new XAttribute(dns + "Publishable", constriants.Publishable.Value.ToString()) 
                        : null,
                    constriants.Debug.HasValue ?
                        new XAttribute(dns + "Debug", constriants.Debug.Value.ToString())
                        : null,
                    new XAttribute(dns + "DataType", constriants.DataType.ToString("g")),
                    optionalAttributes
                );
        }

        /// <summary>
        /// SupportedPackages element with optional Number and IdenticalPackageDefintions attributes
        /// in no namespace. It has one PackageType child per entry in PackageTypes.
        /// </summary>
        internal static XElement CreateXElement(this ISupportedPackages packages)
        {
            return new XElement(dns + "SupportedPackages"
                , packages.Number.CreateElement(n => new XAttribute((XName)"Number", n))
                , packages.IdenticalPackageDefintions.CreateElement(i => new XAttribute((XName)"IdenticalPackageDefintions", i))
                , from p in packages.PackageTypes
                  select new XElement(dns + "PackageType", p)
                );
        }

        /// <summary>
        /// Wraps a NamingStrategy element in an element named parentAttributeName in the default
        /// namespace. Each of the five attributes is written only when set: the strings when not
        /// null and the numbers when they have a value.
        /// </summary>
        internal static XElement CreateXElement(this INamingStrategy namingStrategy, string parentAttributeName)
        {
            return new XElement(
                        dns + parentAttributeName,
                        new XElement(dns + "NamingStrategy", 
                                namingStrategy.BaseName != null ? 
                                    new XAttribute((XName)"BaseName", namingStrategy.BaseName) 
                                    : null,
                                namingStrategy.StartIndex.HasValue ? 
                                    new XAttribute((XName)"StartIndex", namingStrategy.StartIndex.Value) 
                                    : null,
                                namingStrategy.StartDelimiter!= null ? 
                                    new XAttribute((XName)"StartDelimiter", namingStrategy.StartDelimiter) 
                                    : null,
                                namingStrategy.EndDelimiter!= null ?
                                    new XAttribute((XName)"EndDelimiter", namingStrategy.EndDelimiter)
                                    : null,
                                namingStrategy.Increment.HasValue ?
                                    new XAttribute((XName)"Increment", namingStrategy.Increment.Value)
                                    : null
                   )
                );
        }

        /// <summary>
        /// Removes every Parameter child whose Parameter.VendorName/NamingStrategy attributes match
        /// the parameter's vendor name on all five fields. It returns true if at least one element
        /// was removed.
        /// </summary>
        internal static bool RemoveParameterFromXml(this IParameter parameter, XElement parentElement)
        {
            // StartIndex and Increment are read as text and converted through ToNullableVersion
            // with int.Parse before being compared with the nullable ints. The three string
            // attributes are compared directly.
            var parametersToRemove = (from p in parentElement.Elements(xidns + "Parameter")
                                      from att in p.Elements(dns + "Parameter.VendorName")
                                      let ns = att.Element(dns + "NamingStrategy")
                                      let cv = parameter.VendorName
                                      where
                                              XElementExtensions.ToNullableVersion<int>(ns.GetAttributeValue((XName)"StartIndex"), int.Parse) == cv.StartIndex
                                          &&
                                              ns.GetAttributeValue((XName)"BaseName") == cv.BaseName
                                          &&
                                              ns.GetAttributeValue((XName)"EndDelimiter") == cv.EndDelimiter
                                          &&
                                              ns.GetAttributeValue((XName)"StartDelimiter") == cv.StartDelimiter
                                          &&
                                              XElementExtensions.ToNullableVersion<int>(ns.GetAttributeValue((XName)"Increment"), int.Parse) == cv.Increment
                                      select p
                                     ).ToList();

            // The matches were already collected with ToList, so the lazy query over
            // parentElement's children is finished before any of them are detached.
            if (parametersToRemove.Any())
            {
                parametersToRemove.Remove();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Parses each VariableString child back into a constraint through the part builder and
        /// removes every one whose six properties all equal those of varString. It returns true if
        /// any were removed.
        /// </summary>
        internal static bool RemoveVariableStringConstraintFromXml(IVariableString varString, XElement valueElement)
        {
            var valueConstraintsElementsToRemove = (from v in valueElement.Elements(dns + "VariableString")
                                                    let vs = XdefMLPartBuilder.BuildVariableStringConstraint(v)
                                                    where
                                                            vs.Encoding == varString.Encoding
                                                        &&
                                                            vs.MaximumSizeInBytes == varString.MaximumSizeInBytes
                                                        &&
                                                            vs.MinimumSizeInBytes == varString.MinimumSizeInBytes
                                                        &&
                                                            vs.RegularExpression == varString.RegularExpression
                                                        &&
                                                            vs.ConditionalSettingName == varString.ConditionalSettingName
                                                        &&
                                                            vs.ConditionalSettingValue == varString.ConditionalSettingValue
                                                    select v
                                     ).ToList();

            if (valueConstraintsElementsToRemove.Any())
            {
                valueConstraintsElementsToRemove.Remove();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Removes whole Mapping elements, not just the Parameter inside them. How a mapping is
        /// matched depends on IsField: a field matches on the ExampleValue attribute of
        /// Parameter.Name, and any other sub-parameter matches on the NamingStrategy under
        /// Parameter.VendorName.
        /// </summary>
        internal static bool RemoveSubParameterFromXml(this ISubParameter parameter, XElement parentElement)
        {
            // In the field branch an empty or missing ExampleValue never matches, even when
            // ExampleName is also empty.
            var parametersToRemove = IsField(parameter) ? (from m in parentElement.Elements(xidns + "Mapping")
                                                           from p in m.Elements(xidns + "Parameter")
                                                           from att in p.Elements(dns + "Parameter.Name")
                                                           let en = att.GetAttributeValue(dns + "ExampleValue")
                                                           where
                                                                   !string.IsNullOrEmpty(en)
                                                               &&
                                                                   en == parameter.ExampleName
                                                           select m
                                     ).ToList() 
                                        :
                            (from m in parentElement.Elements(xidns + "Mapping")
                             from p in m.Elements(xidns + "Parameter")
                             from att in p.Elements(dns + "Parameter.VendorName")
                             let ns = att.Element(dns + "NamingStrategy")
                             let cv = parameter.VendorName
                             where
                                     XElementExtensions.ToNullableVersion<int>(ns.GetAttributeValue((XName)"StartIndex"), int.Parse) == cv.StartIndex
                                 &&
                                     ns.GetAttributeValue((XName)"BaseName") == cv.BaseName
                                 &&
                                     ns.GetAttributeValue((XName)"EndDelimiter") == cv.EndDelimiter
                                 &&
                                     ns.GetAttributeValue((XName)"StartDelimiter") == cv.StartDelimiter
                                 &&
                                     XElementExtensions.ToNullableVersion<int>(ns.GetAttributeValue((XName)"Increment"), int.Parse) == cv.Increment
                             select m
                                     ).ToList();

            // Returns true when at least one Mapping matched and was removed.
            if (parametersToRemove.Any())
            {
                parametersToRemove.Remove();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// A sub-parameter is treated as a field unless it has a vendor name with a non-empty
        /// BaseName or a StartIndex. For example, a vendor name with only Increment set still
        /// counts as a field, and so does a null vendor name.
        /// </summary>
        static bool IsField(ISubParameter p)
        {
            if (p.VendorName != null && (!string.IsNullOrEmpty(p.VendorName.BaseName) || p.VendorName.StartIndex != null))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Field-by-field equality of two naming strategies. A null receiver always gives false,
        /// even against another null.
        /// </summary>
        internal static bool IsEqualTo(this INamingStrategy n, INamingStrategy namingStrategy)
        {
            if (n == null)
                return false;

            return
                n.BaseName == namingStrategy.BaseName
                &&
                n.EndDelimiter == namingStrategy.EndDelimiter
                &&
                n.Increment == namingStrategy.Increment
                &&
                n.StartDelimiter == namingStrategy.StartDelimiter
                &&
                n.StartIndex == namingStrategy.StartIndex;
        }

        /// <summary>
        /// Creates an empty element with the given name and wraps it as an element constraint. It
        /// copies the four core properties of Value, then the descriptions, then each value core
        /// constraint in Value, and returns the element.
        /// </summary>
        internal static XElement CreateXElement(this IElementConstraint elementConstraint, XName elementName)
        {
            XElement result = new XElement(elementName);
            var elementConst = XdefMLPartBuilder.BuildElementConstraint(result);
            elementConst.Value.DataType = elementConstraint.Value.DataType;
            elementConst.Value.Debug = elementConstraint.Value.Debug;
            elementConst.Value.Default = elementConstraint.Value.Default;
            elementConst.Value.Publishable = elementConstraint.Value.Publishable;
            foreach (var d in elementConstraint.Descriptions)
            {
                elementConst.Descriptions.Add(d);
            }
            foreach (var vcc in elementConstraint.Value)
            {
                elementConst.Value.Add(vcc);
            }
            return result;
        }

        /// <summary>
        /// True when a Tderived value can be assigned to Tmain. That covers the same type, a
        /// derived class and an implemented interface, so IsDerivedFrom&lt;ILinkSetting,
        /// ILinkSetting&gt;() is true.
        /// </summary>
        internal static bool IsDerivedFrom<Tderived, Tmain>()
        {
            return typeof(Tmain).IsAssignableFrom(typeof(Tderived));
        }

        /// <summary>
        /// True when any child of e named parentAttributeName in the default namespace holds at
        /// least one NamingStrategy element. This is the layout written by the INamingStrategy
        /// overload of CreateXElement.
        /// </summary>
        internal static bool HasNamingStrategyDefined(this XElement e, string parentAttributeName)
        {

            return e.Elements(dns + parentAttributeName).Any(n => n.Elements(dns + "NamingStrategy").Any());
        }

        /// <summary>
        /// Parses an enum name after turning hyphens back into underscores, the reverse of the
        /// Encoding writing above. A null string gives null, and an unknown name makes Enum.Parse
        /// throw.
        /// </summary>
        internal static T? ToEnum<T>(this string s) where T : struct
        {
            return s == null ? default(T?) : (T)Enum.Parse(typeof(T), s.Replace('-', '_'));
        }

        /// <summary>
        /// Accepts exactly the six constraint element names in the default namespace, matching the
        /// names GetStringName returns.
        /// </summary>
        internal static bool IsValidConstraintType(this XElement e)
        {
            return e.Name == dns + "Fixed" || e.Name == dns + "Range" || e.Name == dns + "Selections" || e.Name == dns + "Derived" || e.Name == dns + "Reference" || e.Name == dns + "VariableString";
        }
    }
}
