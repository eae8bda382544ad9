using System;
using System.Xml.Linq;

namespace IXVIVEL.XdefML
{
    internal static partial class HelperFunctions
    {
        /// <summary>
        /// Appends a new Setting element for the given setting to the parent, wraps it with the creator and copies
        /// the setting's values through the wrapper, so the copy lands in the attached node. Returns the wrapper.
        /// </summary>
        internal static T CreateAppendXElement<T>(this T setting, XElement parent, Func<XElement, T> creator) where T : ISettingBase
        {
            var elem = new XElement(xidns + "Setting",
                setting.Name.CreateElement(n => new XElement(xidns + "Name", n), true, "Name")
            );

            parent.Add(elem);

            // The creator adds the Value element the setting's constraints are written into.
            var s = creator(elem);

            s.PropagateName = setting.PropagateName;
            s.Propagated = setting.Propagated;
            if (setting is ILinkSetting && s is ILinkSetting)
                ((ILinkSetting)s).LinkWide = ((ILinkSetting)setting).LinkWide;

            s.Value.DataType = setting.Value.DataType;
            s.Value.Debug = setting.Value.Debug;
            s.Value.Default = setting.Value.Default;
            s.Value.Publishable = setting.Value.Publishable;
            s.Value.GroupSize = setting.Value.GroupSize;
            foreach (var vcc in setting.Value)
            {
                s.Value.Add(vcc);
            }

            foreach (var d in setting.Descriptions)
            {
                s.Descriptions.Add(d);
            }
            return s;
        }

        /// <summary>
        /// Appends a new Parameter element for the given parameter to the parent element and returns the wrapper
        /// of the appended element, which holds a copy of the parameter.
        /// </summary>
        internal static IParameter WrapAndAppendXElement(this IParameter parameter, XElement parentElement)
        {
            var element = new XElement(xidns + "Parameter");
            parentElement.Add(element);

            var p = XdefMLPartBuilder.BuildParameter(element);
            CopyParameterBase(parameter, p);
            p.Orientation = parameter.Orientation;

            return p;
        }

        /// <summary>
        /// Appends a new Mapping element (location offset and parameter) for the given sub-parameter to the parent
        /// element and returns the wrapper of the appended mapping, which holds a copy of the sub-parameter.
        /// </summary>
        internal static ISubParameter WrapAndAppendXElement(this ISubParameter subParameter, XElement parentElement)
        {
            var element = new XElement(xidns + "Mapping",
                new XElement(xidns + "Location", new XElement(xidns + "Offset_Bits", subParameter.LocationOffset)),
                new XElement(xidns + "Parameter"));
            parentElement.Add(element);

            var sp = XdefMLPartBuilder.BuildSubParameter(element);
            CopyParameterBase(subParameter, sp);

            foreach (var e in subParameter.Enumerations)
                sp.Enumerations.Add(e);

            return sp;
        }

        private static void CopyParameterBase(IParameterBase source, IParameterBase target)
        {
            // Each setter writes its own element or attribute into the target's XML.
            target.ExampleName = source.ExampleName;
            target.VendorName = source.VendorName;
            target.Number = source.Number;
            target.Debug = source.Debug;
            target.Publishable = source.Publishable;
            target.DataFormat = source.DataFormat;
            target.SizeInBits = source.SizeInBits;
            target.RangeMaximum = source.RangeMaximum;
            target.RangeMinimum = source.RangeMinimum;
            target.BaseUnit = source.BaseUnit;
            target.Unit = source.Unit;
            target.Scale = source.Scale;
            target.Offset = source.Offset;

            foreach (var d in source.Descriptions)
                target.Descriptions.Add(d);

            foreach (var sp in source.SubParameters)
                target.SubParameters.Add(sp);
        }
    }
}
