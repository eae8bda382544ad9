/*
 * Builds the in-memory XdefML configuration objects and returns them through their interfaces:
 * channels, parameters, sub-parameters, settings, specifications, descriptions, naming strategies
 * and value constraints. The generic methods pick a concrete class by testing, in a fixed order,
 * which interface the type argument can be assigned to. When none matches, they throw
 * ArgumentException. Parameter and sub-parameter creation goes through CreateParameterConstraint,
 * which gives each of SizeInBits, BaseUnit and DataFormat its own new constraint whose default and
 * fixed value agree. Vendor names passed as plain strings are wrapped in a new NamingStrategy with
 * only BaseName set.
 */
using IXVIVEL.Common.DataTypes;
using System;

namespace IXVIVEL.XdefML.Factories
{
    /// <summary>
    /// Has no fields, so it keeps no state between calls, and each call returns newly created
    /// objects.
    /// </summary>
    internal class InstrumentConfigFactory : IInstrumentConfigFactory
    {
        /// <summary>
        /// Maps an interface type argument to a new concrete constraint object. The (T)(object)
        /// cast throws InvalidCastException when the created object is not a T, so T is expected to
        /// be one of the constraint interfaces.
        /// </summary>
        public T CreateConstraint<T>() where T : IValueCoreConstraints
        {
            // The tests run top to bottom and the first interface T is assignable to wins; for
            // example, T = IRange fails the IFixedValue test and yields a new Range.
            if (IsDerivedFrom<T, IFixedValue>()) return (T)(object)new FixedValue();
            else if (IsDerivedFrom<T, IRange>()) return (T)(object)new Range();
            else if (IsDerivedFrom<T, ISelections>()) return (T)(object)new Selections();
            else if (IsDerivedFrom<T, IDerived>()) return (T)(object)new Derived();
            else if (IsDerivedFrom<T, IReference>()) return (T)(object)new Reference(ReferenceCategory.Package);
            else if (IsDerivedFrom<T, IVariableString>()) return (T)(object)new VariableString();

            // Reached when T matches none of the six interfaces, including when T is
            // IValueCoreConstraints itself.
            throw new ArgumentException("The Type argument specified was not recognised");
        }

        /// <summary>
        /// The index goes straight to the FunctionArgument constructor, and PropagateReference is
        /// left unset.
        /// </summary>
        public IFunctionArgument CreateFunctionArgument(int index)
        {
            return new FunctionArgument(index);
        }

        public IFunctionArgument CreateFunctionArgument(int index, string propagateReference)
        {
            return new FunctionArgument(index)
            {
                PropagateReference = propagateReference
            };
        }

        public IInstrumentConfiguration CreateInstrumentConfiguration()
        {
            return new InstrumentConfiguration();
        }

        /// <summary>
        /// Sets only ExampleInstrumentName; every other member keeps the value
        /// InstrumentConfiguration's constructor gives it.
        /// </summary>
        public IInstrumentConfiguration CreateInstrumentConfiguration(string exampleInstrumentName)
        {
            return new InstrumentConfiguration()
            {
                ExampleInstrumentName = exampleInstrumentName
            };
        }

        public ILocation CreateLocation()
        {
            return new Location();
        }

        public ILocation CreateLocation(int number)
        {
            return new Location()
            {
                Number = number
            };
        }

        /// <summary>
        /// Of the three overloads, this one sets BaseName and StartIndex, the next sets BaseName
        /// only, and the last sets neither, leaving both at NamingStrategy's own defaults.
        /// </summary>
        public INamingStrategy CreateNamingStategy(string baseName, int startIndex)
        {
            return new NamingStrategy()
            {
                BaseName = baseName,
                StartIndex = startIndex
            };
        }

        public INamingStrategy CreateNamingStategy(string baseName)
        {
            return new NamingStrategy()
            {
                BaseName = baseName,
            };
        }

        public INamingStrategy CreateNamingStategy()
        {
            return new NamingStrategy();
        }

        /// <summary>
        /// The vendor name becomes the BaseName of a new NamingStrategy. SizeInBits, BaseUnit and
        /// DataFormat each get a separate constraint from CreateParameterConstraint, so a new
        /// parameter starts as 16 bits, Foot and String.
        /// </summary>
        public IParameter CreateParameter(string vendorName)
        {
            return
                new Parameter()
                {
                    VendorName = new NamingStrategy()
                    {
                        BaseName = vendorName
                    },

                    SizeInBits = CreateParameterConstraint(ParameterSettingTypes.SizeInBits),
                    BaseUnit = CreateParameterConstraint(ParameterSettingTypes.BaseUnit),
                    DataFormat = CreateParameterConstraint(ParameterSettingTypes.DataFormat)
                };
        }

        public IEnumeration CreateEnumeration(string binaryValue)
        {
            return new Enumeration() { BinaryValue = binaryValue };
        }

        /// <summary>
        /// Every CreateChannel overload wraps the vendor name in a new NamingStrategy and attaches
        /// a new SupportedPackages with no Number set. The longer overloads add ChannelType, then
        /// Number, then Direction.
        /// </summary>
        public IChannel CreateChannel(string vendorName)
        {
            return new Channel()
            {
                VendorName = new NamingStrategy()
                {
                    BaseName = vendorName
                },

                SupportedPackages = CreateSupportedPackages()
            };
        }

        public IChannel CreateChannel(string vendorName, string type)
        {
            return new Channel()
            {
                VendorName = new NamingStrategy()
                {
                    BaseName = vendorName
                },

                ChannelType = type,
                SupportedPackages = CreateSupportedPackages()
            };
        }

        public IChannel CreateChannel(string vendorName, int number, string type)
        {
            return new Channel()
            {
                VendorName = new NamingStrategy()
                {
                    BaseName = vendorName
                },

                ChannelType = type,
                Number = number,
                SupportedPackages = CreateSupportedPackages()
            };
        }

        public IChannel CreateChannel(string vendorName, int number, string type, ChannelDirection direction)
        {
            return new Channel()
            {
                VendorName = new NamingStrategy()
                {
                    BaseName = vendorName
                },

                ChannelType = type,
                Number = number,
                Direction = direction,
                SupportedPackages = CreateSupportedPackages()
            };
        }

        public IChannelGroup CreateChannelGroup(string name)
        {
            // An empty name is rejected as well as null, and both cases throw
            // ArgumentNullException naming the parameter.
            if (String.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            return new ChannelGroup() { Name = name };
        }

        /// <summary>
        /// Called by every CreateChannel overload; the Number overload below is for callers that
        /// need the number set.
        /// </summary>
        public ISupportedPackages CreateSupportedPackages()
        {
            return new SupportedPackages();
        }

        public ISupportedPackages CreateSupportedPackages(int number)
        {
            return new SupportedPackages()
            {
                Number = number
            };
        }

        /// <summary>
        /// ILinkSetting is tested before ISetting, so a T assignable to both gets a LinkSetting;
        /// any other T throws ArgumentException.
        /// </summary>
        public T CreateSetting<T>(string settingName) where T : ISettingBase
        {
            if (IsDerivedFrom<T, ILinkSetting>()) return (T)(object)new LinkSetting()
            {
                Name = settingName
            };

            else if (IsDerivedFrom<T, ISetting>()) return (T)(object)new Setting()
            {
                Name = settingName
            };

            throw new ArgumentException("The Type argument specified was not recognised");
        }

        /// <summary>
        /// Selects the type the same way as the overload above, then adds the one description to
        /// the new setting's Descriptions before casting it back to T.
        /// </summary>
        public T CreateSetting<T>(string settingName, IDescription description) where T : ISettingBase
        {
            if (IsDerivedFrom<T, ILinkSetting>())
            {
                ILinkSetting setting =
                    new LinkSetting()
                    {
                        Name = settingName
                    };

                setting.Descriptions.Add(description);
                return (T)(object)setting;
            }

            else if (IsDerivedFrom<T, ISetting>())
            {
                ISetting setting =
                    new Setting()
                    {
                        Name = settingName
                    };

                setting.Descriptions.Add(description);
                return (T)(object)setting;
            }

            throw new ArgumentException("The Type argument specified was not recognised");
        }

        public ISpecification CreateSpecification(string name, string value)
        {
            return new Specification()
            {
                Name = name,
                Value = value
            };
        }

        /// <summary>
        /// Works like the two-argument overload, but adds the given description to Descriptions
        /// after Name and Value are set.
        /// </summary>
        public ISpecification CreateSpecification(string name, string value, IDescription description)
        {
            ISpecification spec =
                new Specification()
                {
                    Name = name,
                    Value = value
                };

            spec.Descriptions.Add(description);
            return spec;
        }

        public IDescription CreateDescription(string language, string description)
        {
            return new Description(language, description);
        }

        /// <summary>
        /// Wraps the name in a new NamingStrategy and leaves Number unset; the other overload takes
        /// a ready NamingStrategy together with a number.
        /// </summary>
        public IProcess CreateProcess(string vendorName)
        {
            return new Process()
            {
                VendorName = new NamingStrategy()
                {
                    BaseName = vendorName
                }
            };
        }

        public IProcess CreateProcess(INamingStrategy vendorName, int number)
        {
            return new Process()
            {
                VendorName = vendorName,
                Number = number
            };
        }

        public IEnumeration CreateEnumeration(string binaryValue, IDescription description)
        {
            IEnumeration enumeration =
                new Enumeration()
                {
                    BinaryValue = binaryValue
                };

            enumeration.Descriptions.Add(description);
            return enumeration;
        }

        /// <summary>
        /// The four CreateSubParameter overloads differ in naming (ExampleName, or a NamingStrategy
        /// used as VendorName) and in whether SizeInBits keeps the 16-bit default. All four pass
        /// locationOffset to the SubParameter constructor.
        /// </summary>
        public ISubParameter CreateSubParameter(string exampleName, int locationOffset)
        {
            return new SubParameter(locationOffset)
            {
                ExampleName = exampleName,
                SizeInBits = CreateParameterConstraint(ParameterSettingTypes.SizeInBits),
                BaseUnit = CreateParameterConstraint(ParameterSettingTypes.BaseUnit),
                DataFormat = CreateParameterConstraint(ParameterSettingTypes.DataFormat)
            };
        }

        public ISubParameter CreateSubParameter(string exampleName, int locationOffset, int sizeInBits)
        {
            // Starts from the standard SizeInBits constraint and overwrites both its Default and
            // its fixed value, so the two stay equal; for sizeInBits = 8, both become "8" instead
            // of "16".
            IElementConstraint sizeInBitsConstraint = CreateParameterConstraint(ParameterSettingTypes.SizeInBits);
            sizeInBitsConstraint.Value.Default = sizeInBits.ToString();

            // CreateParameterConstraint adds a FixedValue to Value for every setting type. This
            // cast reads the first entry of Value as an IFixedValue and throws
            // InvalidCastException if that entry is something else.
            IFixedValue fixedValue = (IFixedValue)sizeInBitsConstraint.Value[0];
            fixedValue.Value = sizeInBits.ToString();

            return new SubParameter(locationOffset)
            {
                ExampleName = exampleName,
                SizeInBits = sizeInBitsConstraint,
                BaseUnit = CreateParameterConstraint(ParameterSettingTypes.BaseUnit),
                DataFormat = CreateParameterConstraint(ParameterSettingTypes.DataFormat)
            };
        }

        public ISubParameter CreateSubParameter(INamingStrategy namingStrategy, int locationOffset)
        {
            return new SubParameter(locationOffset)
            {
                VendorName = namingStrategy,
                SizeInBits = CreateParameterConstraint(ParameterSettingTypes.SizeInBits),
                BaseUnit = CreateParameterConstraint(ParameterSettingTypes.BaseUnit),
                DataFormat = CreateParameterConstraint(ParameterSettingTypes.DataFormat)
            };
        }

        public ISubParameter CreateSubParameter(INamingStrategy namingStrategy, int locationOffset, int sizeInBits)
        {
            // Applies the same SizeInBits override as the ExampleName overload above, but uses the
            // naming strategy as VendorName.
            IElementConstraint sizeInBitsConstraint = CreateParameterConstraint(ParameterSettingTypes.SizeInBits);
            sizeInBitsConstraint.Value.Default = sizeInBits.ToString();

            IFixedValue fixedValue = (IFixedValue)sizeInBitsConstraint.Value[0];
            fixedValue.Value = sizeInBits.ToString();

            return new SubParameter(locationOffset)
            {
                VendorName = namingStrategy,
                SizeInBits = sizeInBitsConstraint,
                BaseUnit = CreateParameterConstraint(ParameterSettingTypes.BaseUnit),
                DataFormat = CreateParameterConstraint(ParameterSettingTypes.DataFormat)
            };
        }

        /// <summary>
        /// Builds a new constraint for one parameter setting. The switch picks a DataType and a
        /// default text, and the same text is stored both as Default and as the one FixedValue
        /// added to Value.
        /// </summary>
        public IElementConstraint CreateParameterConstraint(ParameterSettingTypes parameterSettingType)
        {
            IElementConstraint constraint = new ParameterElementConstraint(parameterSettingType);
            // Obtained through CreateConstraint, which returns a FixedValue when asked for
            // IFixedValue.
            IFixedValue fixedValue = CreateConstraint<IFixedValue>();
            switch (parameterSettingType)
            {
                case ParameterSettingTypes.DataFormat:
                // The default label shares the DataFormat branch, so any ParameterSettingTypes
                // value without its own case becomes a String-typed constraint whose default is
                // the DataFormat.String name.
                default:
                    {
                        constraint.Value.DataType = DataType.String;
                        // The "g" format gives the enum member's name, here "String", rather than
                        // its number.
                        constraint.Value.Default = DataFormat.String.ToString("g");
                        fixedValue.Value = DataFormat.String.ToString("g");
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.SizeInBits:
                    {
                        constraint.Value.DataType = DataType.Integer;
                        // Defaults are stored as text even for the Integer and Float data types,
                        // for example "16" here and "-10" for RangeMinimum.
                        constraint.Value.Default = "16";
                        fixedValue.Value = "16";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.RangeMaximum:
                    {
                        constraint.Value.DataType = DataType.Float;
                        constraint.Value.Default = "10";
                        fixedValue.Value = "10";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.RangeMinimum:
                    {
                        constraint.Value.DataType = DataType.Float;
                        constraint.Value.Default = "-10";
                        fixedValue.Value = "-10";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.BaseUnit:
                    {
                        constraint.Value.DataType = DataType.String;
                        // As with DataFormat, "g" yields the member name, so the default unit text
                        // is "Foot".
                        constraint.Value.Default = Unit.Foot.ToString("g");
                        fixedValue.Value = Unit.Foot.ToString("g");
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.Unit:
                    {
                        constraint.Value.DataType = DataType.String;
                        constraint.Value.Default = "MyUnit";
                        fixedValue.Value = "MyUnit";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.Scale:
                    {
                        constraint.Value.DataType = DataType.Float;
                        constraint.Value.Default = "1";
                        fixedValue.Value = "1";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
                case ParameterSettingTypes.Offset:
                    {
                        constraint.Value.DataType = DataType.Float;
                        constraint.Value.Default = "0";
                        fixedValue.Value = "0";
                        constraint.Value.Add(fixedValue);
                        break;
                    }
            }

            return constraint;
        }

        public ISelection CreateSelectionItem(string value)
        {
            // An empty value is rejected along with null, and both throw ArgumentNullException.
            if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");

            return new Selection(value);
        }

        /// <summary>
        /// Chooses link settings or plain settings by T and builds the collection from a new
        /// element named parent that has no attributes or children, then sets GroupName. The final
        /// cast throws InvalidCastException if the built collection is not an
        /// ISettingsCollection&lt;T&gt;.
        /// </summary>
        public ISettingsCollection<T> CreateSettingsCollection<T>(string settingGroupName) where T : ISettingBase
        {
            // ILinkSetting is tested first here too, in the same order as CreateSetting.
            if (IsDerivedFrom<T, ILinkSetting>())
            {
                ISettingsCollection<ILinkSetting> settingsCollection = XdefMLPartBuilder.BuildLinkSettingsCollection(new System.Xml.Linq.XElement("parent"));
                settingsCollection.GroupName = settingGroupName;

                return (ISettingsCollection<T>)(object)settingsCollection;
            }
            else if (IsDerivedFrom<T, ISetting>())
            {
                ISettingsCollection<ISetting> settingsCollection = XdefMLPartBuilder.BuildSettingsCollection(new System.Xml.Linq.XElement("parent"));
                settingsCollection.GroupName = settingGroupName;

                return (ISettingsCollection<T>)(object)settingsCollection;
            }

            throw new ArgumentException("The Type argument specified was not recognised");
        }

        /// <summary>
        /// Returns true when a Tderived value can be stored in a Tmain variable, including when the
        /// two types are the same; for example, IsDerivedFrom&lt;IFixedValue, IFixedValue&gt;() is
        /// true.
        /// </summary>
        private bool IsDerivedFrom<Tderived, Tmain>()
        {
            return typeof(Tmain).IsAssignableFrom(typeof(Tderived));
        }

        public IGenericPackageDefinition CreateGenericPackageDefinition(string type)
        {
            return new GenericPackageDefinition() { Type = type };
        }
    }
}
