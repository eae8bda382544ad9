/*
 * Keeps an observable list of value constraints in step with the constraint children of one Value
 * XML element. Inserting turns the incoming constraint into a new child element, appends it, and
 * stores an object built from that element. Removing deletes every child whose key attributes
 * match and then rebuilds the whole list from the XML. The XML decides what the list holds:
 * rebuilds go through the base list methods, so they change only the list, while the overrides
 * change the XML first. Default, DataType, Publishable and Debug are handed to a ConstraintBase
 * that wraps the same element.
 */
using IXVIVEL.Common.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using static IXVIVEL.XdefML.HelperFunctions;
using static IXVIVEL.XdefML.XElementExtensions;

namespace IXVIVEL.XdefML
{
    internal class ValueCoreConstraintsCollection : ObservableCollection<IValueCoreConstraints>, IValueCoreConstraintsCollection,ICoreConstraints, IInstanceConstraint
    {
        /// <summary>
        /// Root element whose children are the constraints; it is shared with coreConstraints, so
        /// edits made through either one land in the same element.
        /// </summary>
        private readonly XElement valueElement;

        /// <summary>
        /// Handles the attributes that every constraint has; the Default, DataType, Publishable and
        /// Debug properties only forward to it.
        /// </summary>
        private readonly ICoreConstraints coreConstraints;

        /// <summary>
        /// The Value element itself is created in this namespace, while its constraint children and
        /// the GroupSize attribute use dns.
        /// </summary>
        private XNamespace xidns = NamespaceManager.xidMLNamespace;
        private XNamespace dns = NamespaceManager.defaultNamespace;
        /// <summary>
        /// Starts from a fresh, childless Value element, so there is nothing to load into the list
        /// yet.
        /// </summary>
        internal ValueCoreConstraintsCollection()
        {
            valueElement = new XElement(xidns + "Value");
            coreConstraints = new ConstraintBase(valueElement);
        }
        /// <summary>
        /// Wraps an existing element and fills the list at once from its current valid constraint
        /// children.
        /// </summary>
        internal ValueCoreConstraintsCollection(XElement valueElement)
        {
            this.valueElement = valueElement;
            coreConstraints = new ConstraintBase(valueElement);

            CreateValueConstraintCollection();
        }

        #region IValueCoreConstraintsCollection Methods
        /// <summary>
        /// Stored as a namespaced attribute on the Value element and parsed with int.Parse on every
        /// read.
        /// </summary>
        public int? GroupSize
        {
            get
            {
                return valueElement.GetAttributeValue(dns + "GroupSize").ToNullableVersion(int.Parse);
            }
            set
            {
                // A null value passes this check and removes the attribute, since
                // XElement.SetAttributeValue deletes on null; 0 or -3 throw, and 1 or more is
                // written.
                if (value < 1 && value != null) throw new ArgumentOutOfRangeException("GroupSize must be greater than or equal to 1");
                valueElement.SetAttributeValue(dns + "GroupSize", value);
            }
        }

        /// <summary>
        /// Removes by content rather than by identity. The first interface the argument implements
        /// picks the branch, which finds the child elements whose key attributes equal the
        /// argument's values and deletes all of them. Returns true only when at least one element
        /// was removed, after the list has been rebuilt; an argument of none of the listed kinds
        /// returns false and changes nothing.
        /// </summary>
        public bool RemoveItem(IValueCoreConstraints valueConstraint)
        {
            if (valueConstraint is IFixedValue)
            {
                var constraint = valueConstraint as IFixedValue;

                // Materialized so that Any tests and Remove deletes the same set of matches; two
                // identical Fixed elements are both deleted.
                var matchingConstraints = valueElement.Elements(dns + "Fixed")
                            .Where(fv => fv.GetAttributeValue("Value") == constraint.Value
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).ToList();
                // The list is rebuilt only after a deletion, so a miss raises no change events.
                if (matchingConstraints.Any())
                {
                    matchingConstraints.Remove();
                    CreateValueConstraintCollection();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (valueConstraint is IRange)
            {
                var constraint = valueConstraint as IRange;

                // StepSize is not compared, so ranges that differ only in step size are removed
                // together.
                var matchingConstraints = valueElement.Elements(dns + "Range")
                            .Where(fv => fv.GetAttributeValue("Maximum") == constraint.Maximum
                                                && fv.GetAttributeValue("Minimum") == constraint.Minimum
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).ToList();
                if (matchingConstraints.Any())
                {
                    matchingConstraints.Remove();
                    CreateValueConstraintCollection();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (valueConstraint is ISelections)
            {
                var constraint = valueConstraint as ISelections;

                // The match ignores order: an element holding Selection B then A matches a
                // constraint listing A, B, because both sides are sorted before IsEqualTo.
                var matchingConstraints = valueElement.Elements(dns + "Selections")
                            .Where(fv => fv.Elements(dns + "Selection").OrderBy(sv=>sv.Value).Select(sv => sv.Value).IsEqualTo(constraint.Select(c => c.Value).OrderBy(x => x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).ToList();
                if (matchingConstraints.Any())
                {
                    matchingConstraints.Remove();
                    CreateValueConstraintCollection();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (valueConstraint is IDerived)
            {
                // Argument values and PropagateReference are not compared; only the indexes, the
                // function name and the conditional pair decide a match.
                var constraint = valueConstraint as IDerived;

                // Only Argument elements with an Index attribute count. Indexes are parsed and
                // then sorted as numbers on both sides. A non-numeric
                // Index throws FormatException.
                var matchingConstraints = valueElement.Elements(dns + "Derived")
                            .Where(fv => fv.Elements(dns+"Argument").Where(e=>e.Attributes("Index").Any()).Select(sv => new { sv, i = sv.Attribute("Index").Value})
                                                .Select(a=>int.Parse(a.i))
                                                .OrderBy(x=>x)
                                                .IsEqualTo(
                                                    constraint.Arguments.Select(c => c.Index).OrderBy(x => x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue
                                                && fv.GetAttributeValue("FunctionName") == constraint.FunctionName).ToList();
                if (matchingConstraints.Any())
                {
                    matchingConstraints.Remove();
                    CreateValueConstraintCollection();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (valueConstraint is IReference)
            {
                var constraint = valueConstraint as IReference;

                // ReferenceType texts are sorted and compared with the constraint's sorted items;
                // Category plays no part in the match.
                var matchingConstraints = valueElement.Elements(dns + "Reference")
                            .Where(fv => fv.Elements(dns + "ReferenceType").OrderBy(sv=>sv.Value).Select(sv => sv.Value).IsEqualTo(constraint.OrderBy(x=> x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).ToList();
                if (matchingConstraints.Any())
                {
                    matchingConstraints.Remove();
                    CreateValueConstraintCollection();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (valueConstraint is IVariableString)
            {
                // Matching and deletion are left to RemoveVariableStringConstraintFromXml, and the
                // list is rebuilt only when it reports a removal.
                if (RemoveVariableStringConstraintFromXml(valueConstraint as IVariableString, valueElement))
                {
                    CreateValueConstraintCollection();
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// These four properties read and write through coreConstraints, which means they act on
        /// the same Value element as the constraint children.
        /// </summary>
        public string Default
        {
            get => coreConstraints.Default;
            set
            {
                coreConstraints.Default = value;
            }
        }

        public DataType DataType
        {
            get => coreConstraints.DataType;
            set
            {
                coreConstraints.DataType = value;
            }
        }

        public bool? Publishable
        {
            get => coreConstraints.Publishable;
            set
            {
                coreConstraints.Publishable = value;
            }
        }

        public bool? Debug
        {
            get => coreConstraints.Debug;
            set
            {
                coreConstraints.Debug = value;
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Serializes the argument into a new child element, appends it at the end of the Value
        /// element whatever the index is, and inserts at index an object built from that element
        /// rather than the argument itself. List order can therefore differ from XML order until
        /// the next rebuild, which follows the XML. The interface tests are separate ifs, not
        /// else-ifs, so each interface the argument implements adds its own element.
        /// </summary>
        protected override void InsertItem(int index, IValueCoreConstraints valueConstraint)
        {
            if (valueConstraint is IFixedValue)
            {
                var newFV = new XElement(dns + "Fixed"
                    ,(valueConstraint as IFixedValue).Value.CreateElement(fv => new XAttribute("Value", fv), mandatory: true, elementName: "Value")
                    , valueConstraint.ConditionalSettingName != null ? new XAttribute("ConditionalSetting", valueConstraint.ConditionalSettingName) : null
                    , valueConstraint.ConditionalSettingValue != null ? new XAttribute("ConditionalValue", valueConstraint.ConditionalSettingValue) : null
                    );

                this.valueElement.Add(newFV);
                base.InsertItem(index, XdefMLPartBuilder.BuildValueConstraint(newFV));
            }

            if (valueConstraint is IRange)
            {
                var rangeConstraint = valueConstraint as IRange;

                var newR = new XElement(dns + "Range"
                   , rangeConstraint.Maximum.CreateElement(mx => new XAttribute("Maximum", mx), mandatory: true, elementName: "Maximum")
                   , rangeConstraint.Minimum.CreateElement(mn => new XAttribute("Minimum", mn), mandatory: true, elementName: "Minimum")
                   , rangeConstraint.StepSize.HasValue ? new XAttribute("StepSize", rangeConstraint.StepSize) : null
                   , rangeConstraint.ConditionalSettingName != null ? new XAttribute("ConditionalSetting", rangeConstraint.ConditionalSettingName) : null
                   , rangeConstraint.ConditionalSettingValue != null ? new XAttribute("ConditionalValue", rangeConstraint.ConditionalSettingValue) : null
                   );

                this.valueElement.Add(newR);
                base.InsertItem(index, XdefMLPartBuilder.BuildValueConstraint(newR));
            }

            if (valueConstraint is ISelections)
            {
                var selectionsConstraint = valueConstraint as ISelections;
                // The check runs before any XML is added, so an empty Selections constraint leaves
                // the element untouched.
                if (selectionsConstraint.Count() < 1){
                    throw new MandatoryElementNotSpecifiedException("The Selections constraint contains no Selection items constraints");
                }

                // Each item becomes one Selection child that holds its Value as text.
                var newS = new XElement(dns + "Selections"
                    , selectionsConstraint.Select(s => new XElement(dns + "Selection", s.Value))
                     , selectionsConstraint.ConditionalSettingName != null ? new XAttribute("ConditionalSetting", selectionsConstraint.ConditionalSettingName) : null
                     , selectionsConstraint.ConditionalSettingValue != null ? new XAttribute("ConditionalValue", selectionsConstraint.ConditionalSettingValue) : null
                    );

                this.valueElement.Add(newS);
                base.InsertItem(index, XdefMLPartBuilder.BuildValueConstraint(newS));
            }

            if (valueConstraint is IReference)
            {
                var referenceConstraint = valueConstraint as IReference;

                // Category is written with the general enum format, which gives the member name.
                var newR = new XElement(dns + "Reference"
                    , new XAttribute("Category", referenceConstraint.Category.ToString("g"))
                     , referenceConstraint.ConditionalSettingName != null ? new XAttribute("ConditionalSetting", referenceConstraint.ConditionalSettingName) : null
                     , referenceConstraint.ConditionalSettingValue != null ? new XAttribute("ConditionalValue", referenceConstraint.ConditionalSettingValue) : null
                     , referenceConstraint.Select(r => new XElement(this.dns + "ReferenceType", r))
                    );

                this.valueElement.Add(newR);
                base.InsertItem(index, XdefMLPartBuilder.BuildReferenceConstraint(this.valueElement));
            }
            if (valueConstraint is IDerived)
            {
                var derivedConstraint = (valueConstraint as IDerived);

                // Each argument becomes an Argument child carrying its Index, an optional
                // PropagateReference attribute, and its Value as text, or empty text when Value is
                // null.
                var newD = new XElement(dns + "Derived"
                    , derivedConstraint.FunctionName.CreateElement(f => new XAttribute("FunctionName", f), mandatory: true, elementName: "FunctionName")
                     , derivedConstraint.ConditionalSettingName != null ? new XAttribute("ConditionalSetting", derivedConstraint.ConditionalSettingName) : null
                     , derivedConstraint.ConditionalSettingValue != null ? new XAttribute("ConditionalValue", derivedConstraint.ConditionalSettingValue) : null
                     , derivedConstraint.Arguments.Select(a => new XElement(this.dns + "Argument"
                                                        , new XAttribute("Index", a.Index)
                                                        , a.PropagateReference.CreateElement(p => new XAttribute("PropagateReference", p))
                                                        , a.Value != null ? a.Value : ""

                                ))
                    );

                this.valueElement.Add(newD);
                base.InsertItem(index, XdefMLPartBuilder.BuildDerivedConstraint(newD));
            }
            if (valueConstraint is IVariableString)
            {
                // The constraint builds its own element through CreateXElement.
                var newVariableString = (valueConstraint as IVariableString).CreateXElement();
                valueElement.Add(newVariableString);
                base.InsertItem(index, XdefMLPartBuilder.BuildVariableStringConstraint(newVariableString));
            }
        }

        /// <summary>
        /// Calls the overridden RemoveItem, so each pass deletes the matching XML as well. Because
        /// that call rebuilds the list, Count is read again on every pass instead of stepping
        /// through indexes.
        /// </summary>
        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                while (this.Count > 0) RemoveItem(0);
            }
        }


        /// <summary>
        /// Removes the XML behind the item at index and then rebuilds the list. Every element
        /// matching that item's attributes is deleted, so duplicates of the item drop out of the
        /// list too, and the count can fall by more than one. An item of none of the listed kinds
        /// is left alone.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            if (this[index] is IFixedValue)
            {
                var constraint = this[index] as IFixedValue;

                valueElement.Elements(dns + "Fixed")
                            .Where(fv => fv.GetAttributeValue("Value") == constraint.Value
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).Remove();
                this.CreateValueConstraintCollection();
            }
            else if (this[index] is IVariableString)
            {
                // The list is rebuilt only when a variable-string element was actually removed.
                if(RemoveVariableStringConstraintFromXml(this[index] as IVariableString, valueElement)) this.CreateValueConstraintCollection();
            }
            else if(this[index] is IRange){
                var constraint = this[index] as IRange;

                valueElement.Elements(dns + "Range")
                    .Where(fv => fv.GetAttributeValue("Maximum") == constraint.Maximum
                                        && fv.GetAttributeValue("Minimum") == constraint.Minimum
                                        && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                        && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).Remove();
                this.CreateValueConstraintCollection();
            }
            else if (this[index] is ISelections)
            {
                var constraint = this[index] as ISelections;
                valueElement.Elements(dns + "Selections")
                            .Where(fv => fv.Elements(dns + "Selection").OrderBy(sv => sv.Value).Select(sv => sv.Value).IsEqualTo(constraint.Select(c => c.Value).OrderBy(x => x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).Remove();
                this.CreateValueConstraintCollection();
            }
            else if (this[index] is IDerived)
            {
                var constraint = this[index] as IDerived;

                valueElement.Elements(dns + "Derived")
                            .Where(fv => fv.Elements(dns + "Argument").Where(e => e.Attributes("Index").Any()).Select(sv => new { sv, i = sv.Attribute("Index").Value })
                                                .Select(a => int.Parse(a.i))
                                                .OrderBy(x => x)
                                                .IsEqualTo(
                                                    constraint.Arguments.Select(c => c.Index).OrderBy(x => x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue
                                                && fv.GetAttributeValue("FunctionName") == constraint.FunctionName).Remove();
                this.CreateValueConstraintCollection();
            }
            else if (this[index] is IReference)
            {
                var constraint = this[index] as IReference;

                valueElement.Elements(dns + "Reference")
                            .Where(fv => fv.Elements(dns + "ReferenceType").OrderBy(sv => sv.Value).Select(sv => sv.Value).IsEqualTo(constraint.OrderBy(x => x))
                                                && fv.GetAttributeValue("ConditionalSetting") == constraint.ConditionalSettingName
                                                && fv.GetAttributeValue("ConditionalValue") == constraint.ConditionalSettingValue).Remove();
                this.CreateValueConstraintCollection();
            }
        }

        /// <summary>
        /// Uses base.RemoveItem and base.InsertItem so the list is refilled without the overrides
        /// writing back to the XML; each step still raises the ObservableCollection change events.
        /// Children that fail IsValidConstraintType are skipped, and list order follows document
        /// order.
        /// </summary>
        private void CreateValueConstraintCollection()
        {
            while (this.Count > 0) base.RemoveItem(0);
            foreach (var node in valueElement.Elements().Where(e=> e.IsValidConstraintType()))
            {
                base.InsertItem(this.Count, XdefMLPartBuilder.BuildValueConstraint(node));
            }
        }
        #endregion
    }
}
