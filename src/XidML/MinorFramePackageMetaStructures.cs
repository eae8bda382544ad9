/*
 * Four coordinate types for minor-frame position data (index, number, offset in bits, offset in
 * words) each wrap a single XML element and differ only in that element's name. Each can be built
 * three ways: from an empty default element, from caller-supplied XML taken as it is, or from a
 * navigator whose selected node must carry the expected name before its outer XML is copied. Every
 * path hands the markup to InitialiseWithXML from PackageCoordinate, which holds the state from
 * then on. The navigator constructors save the navigator's state at entry and reset it around the
 * copy.
 */
using System;
using System.Xml.XPath;

using IXVIVEL.XML;
using IXVIVEL.XidML.Packages;
using IXVIVEL.XidML.Descriptors;


namespace IXVIVEL.XidML
{
    /// <summary>
    /// This class is used to hold information about the index of the minor frame
    /// being parsed where the current minor frame in parsed is defined by an index
    /// value.
    /// </summary>
    internal class MinorFrameIndexPackageCoordinate : PackageCoordinate
    {

        #region Construction

        /// <summary>
        /// The default builds an empty MinorFrameIndex element, so the coordinate carries no value
        /// until one is set through the base class.
        /// </summary>
        public MinorFrameIndexPackageCoordinate()
        {
            string initialXML = "<MinorFrameIndex/>";
            this.InitialiseWithXML(initialXML);
        }
        
        /// <summary>
        /// The XML goes straight to InitialiseWithXML; unlike the navigator constructor, no element
        /// name is checked here, so any fragment the base class accepts is taken as it is.
        /// </summary>
        public MinorFrameIndexPackageCoordinate(string XML)
        {
            this.InitialiseWithXML(XML);
        }

        public MinorFrameIndexPackageCoordinate(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            // Selecting "." works on the navigator's own node, so a navigator on any other
            // element, for example a MinorFrameNumber element, raises XidMLProcessingException.
            XPathNodeIterator iterator = navigator.Select(".");
            if ((iterator.Count == 0) || (iterator.Current.Name != "MinorFrameIndex"))
            {
                throw new XidMLProcessingException();
            }

            // Both resets return to the state saved at entry: the first before OuterXml is read,
            // the second before control goes back to the caller.
            helper.ResetState(navigator);

            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        #endregion

    }


    /// <summary>
    /// Same construction pattern as the index coordinate, keyed on the MinorFrameNumber element
    /// name.
    /// </summary>
    internal class MinorFrameNumberPackageCoordinate : PackageCoordinate
    {
        #region Construction

        public MinorFrameNumberPackageCoordinate()
        {
            string initialXML = "<MinorFrameNumber/>";
            this.InitialiseWithXML(initialXML);
        }

        public MinorFrameNumberPackageCoordinate(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        public MinorFrameNumberPackageCoordinate(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }

            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);

            XPathNodeIterator iterator = navigator.Select(".");
            if ((iterator.Count == 0) || (iterator.Current.Name != "MinorFrameNumber"))
            {
                throw new XidMLProcessingException();
            }
            helper.ResetState(navigator);

            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        #endregion
    }

    /// <summary>
    /// Same pattern keyed on MinorFrameOffset_Bits; of the four types, only this one also
    /// implements IMinorFrameOffsetBitsPackageCoordinate, so a test for that interface picks out
    /// only this type.
    /// </summary>
    internal class MinorFrameOffsetBitsPackageCoordinate : PackageCoordinate, IMinorFrameOffsetBitsPackageCoordinate
    {
        #region Construction

        public MinorFrameOffsetBitsPackageCoordinate()
        {
            string xml = "<MinorFrameOffset_Bits/>";
            this.InitialiseWithXML(xml);
        }

        public MinorFrameOffsetBitsPackageCoordinate(string XML)
        {
            this.InitialiseWithXML(XML);
        }

        public MinorFrameOffsetBitsPackageCoordinate(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);
            XPathNodeIterator iterator = navigator.Select(".");
            if ((iterator.Count == 0) || (iterator.Current.Name != "MinorFrameOffset_Bits"))
            {
                throw new XidMLProcessingException();
            }
            helper.ResetState(navigator);
            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        #endregion
    }

    /// <summary>
    /// Same pattern keyed on MinorFrameOffset_Words.
    /// </summary>
    internal class MinorFrameOffsetWordsPackageCoordinate : PackageCoordinate
    {
        #region Construction

        public MinorFrameOffsetWordsPackageCoordinate()
        {
            string xml = "<MinorFrameOffset_Words/>";
            this.InitialiseWithXML(xml);
        }

        public MinorFrameOffsetWordsPackageCoordinate(string XML)
        {
            this.InitialiseWithXML(XML);
        }

        public MinorFrameOffsetWordsPackageCoordinate(XPathNavigator navigator)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            XMLNavigatorHelper helper = new XMLNavigatorHelper();
            helper.SaveState(navigator);
            XPathNodeIterator iterator = navigator.Select(".");
            if ((iterator.Count == 0) || (iterator.Current.Name != "MinorFrameOffset_Words"))
            {
                throw new XidMLProcessingException();
            }
            helper.ResetState(navigator);
            this.InitialiseWithXML(navigator.OuterXml);
            helper.ResetState(navigator);
        }

        #endregion
    }

}
