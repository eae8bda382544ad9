/*
 * Each property maps to one child element of the window: InParameter, InArgumentName, OKMinimum,
 * OKMaximum, StartIndex and EndIndex. A setter overwrites the existing element or appends a new
 * one, and a null numeric value deletes that element. After a change the owner's
 * WindowUpdateDelegate is called with this window and a parameter name, normally the current one
 * but the old one on a rename. Nothing is reported while no delegate is set. Numbers are parsed
 * only when read, so bad text throws from the getter and not when the XML is loaded.
 */
using IXVIVEL.Localization;
using IXVIVEL.XidML.Descriptors.Builder;
using System;
using System.Xml.XPath;

namespace IXVIVEL.XidML.Algorithms
{
    /// <summary>
    /// Edits a window check that bounds one input parameter between OKMinimum and OKMaximum, over
    /// StartIndex to EndIndex. Every edit is reported back through WindowUpdateDelegate.
    /// </summary>
    internal class Window : XidMLObject, IWindow
    {
        /// <summary>
        /// This holds the owner's callback, which receives this window and a parameter name. While
        /// it is null, edits change only this window's XML.
        /// </summary>
        internal WindowFunctionAlgorithm.WindowUpdateDelegate mWindowUpdateDelegate = null;

        /// <summary>
        /// Unlike the other constructors, this one loads no XML itself.
        /// </summary>
        internal Window()
        {
        }

        internal Window(string xml)
        {
            this.InitialiseWithXML(xml);
        }

        internal Window(XPathNavigator rootNavigator)
        {
            this.InitialiseWithNavigator(rootNavigator);
        }

        /// <summary>
        /// This assumes the node is a XidMLNode, because the cast result is used without a check.
        /// </summary>
        internal Window(IXidMLNode rootNode)
        {
            this.InitialiseWithNavigator((rootNode as XidMLNode).RootNavigator);
        }

        /// <summary>
        /// The owner sets this. Update and both name setters call whatever it holds at the time of
        /// the edit.
        /// </summary>
        internal WindowFunctionAlgorithm.WindowUpdateDelegate UpdateDelegate
        {
            get { return this.mWindowUpdateDelegate; }
            set { this.mWindowUpdateDelegate = value; }
        }
        #region IWindow Members

        public string InputParameterName
        {
            get { return GetInputParameterName(); }
            set { SetInputParameterName(value); }
        }

        public string InputArgumentName
        {
            get { return GetInputArgumentName(); }
            set { SetInputArgumentName(value); }
        }
        /// <summary>
        /// This maps to OKMaximum. Writing null deletes the element, and a missing or empty element
        /// reads as null.
        /// </summary>
        public double? MaximumAllowedValue
        {
            get { return GetMaximumAllowedValue(); }
            set { SetMaximumAllowedValue(value); }
        }

        /// <summary>
        /// This maps to OKMinimum, with the same null rules as MaximumAllowedValue.
        /// </summary>
        public double? MinimumAllowedValue
        {
            get { return GetMinimumAllowedValue(); }
            set { SetMinimumAllowedValue(value); }
        }

        /// <summary>
        /// Setting null removes the element. Reading a missing start index gives 0, while a missing
        /// end index reads as null.
        /// </summary>
        public int? StartIndex
        {
            get { return GetStartIndex(); }
            set { SetStartIndex(value); }
        }

        /// <summary>
        /// Unlike StartIndex, a missing or empty EndIndex reads as null, so callers can tell when
        /// no end index was given.
        /// </summary>
        public int? EndIndex
        {
            get { return GetEndIndex(); }
            set { SetEndIndex(value); }
        }

        private void SetEndIndex(int? value)
        {
            // Setting null deletes the element, and notifies only if there was one to delete.
            if (!value.HasValue)
                this.RemoveEndIndex();
            else
            {
                var rootNode = this.GetRootXidMLNode();
                var endIndexNode = rootNode.SelectSingleNode("./EndIndex");
                if (endIndexNode != null)
                    endIndexNode.Value = value.ToString();
                else
                    rootNode.AppendChild("EndIndex", value.ToString());
                // This notifies after both the overwrite path and the append path, so each
                // successful set sends exactly one notification.
                this.Update();
            }
        }
        private void RemoveEndIndex()
        {
            var endIndexNode = this.GetRootXidMLNode().SelectSingleNode("./EndIndex");
            if (endIndexNode != null)
            {
                // The element is deleted before Update runs, so the owner sees the XML without
                // EndIndex. Setting null a second time finds nothing and sends no notification.
                endIndexNode.DeleteSelf();
                this.Update();
            }
        }

        private int? GetEndIndex()
        {
            var endIndex = GetRootXidMLNode().SelectNodeValue("./EndIndex");
            // int.Parse uses the current culture and throws on text that is not an integer.
            if (!string.IsNullOrEmpty(endIndex))
                return int.Parse(endIndex);
            else
                return null;
        }
        private void SetStartIndex(int? value)
        {
            if (!value.HasValue)
                this.RemoveStartIndex();
            else
            {
                var rootNode = this.GetRootXidMLNode();
                var startIndexNode = rootNode.SelectSingleNode("./StartIndex");
                if (startIndexNode != null)
                    startIndexNode.Value = value.ToString();
                else
                    rootNode.AppendChild("StartIndex", value.ToString());
                this.Update();
            }
        }
        private void RemoveStartIndex()
        {
            var stateIndexNode = this.GetRootXidMLNode().SelectSingleNode("./StartIndex");
            if (stateIndexNode != null)
            {
                stateIndexNode.DeleteSelf();
                this.Update();
            }
        }

        /// <summary>
        /// A missing or empty StartIndex gives 0. Callers therefore cannot tell an absent element
        /// from an explicit 0. With no StartIndex and no EndIndex, this returns 0 and GetEndIndex
        /// returns null.
        /// </summary>
        private int? GetStartIndex()
        {
            var startIndex = GetRootXidMLNode().SelectNodeValue("./StartIndex");
            if (!string.IsNullOrEmpty(startIndex))
                return int.Parse(startIndex);
            else
                return 0;
        }
        private void SetMinimumAllowedValue(double? value)
        {
            if (!value.HasValue)
                this.RemoveMinimumAllowedValue();
            else
            {
                var rootNode = this.GetRootXidMLNode();
                var minimumAllowedValueNode = rootNode.SelectSingleNode("./OKMinimum");
                if (minimumAllowedValueNode != null)
                    minimumAllowedValueNode.Value = LocalNumConverters.GetInvariantString(value);
                else
                    rootNode.AppendChild("OKMinimum", LocalNumConverters.GetInvariantString(value));
                this.Update();
            }
        }
        private void RemoveMinimumAllowedValue()
        {
            var minimumAllowedValueNode = this.GetRootXidMLNode().SelectSingleNode("./OKMinimum");
            if (minimumAllowedValueNode != null)
            {
                // Removing the element notifies the owner only when an element existed.
                minimumAllowedValueNode.DeleteSelf();
                this.Update();
            }
        }

        private double? GetMinimumAllowedValue()
        {
            var minimumAllowedValue = GetRootXidMLNode().SelectNodeValue("./OKMinimum");
            // An empty OKMinimum element reads as null, the same as a missing one.
            if (!string.IsNullOrEmpty(minimumAllowedValue))
                return LocalNumConverters.GetDoubleFromInvariantString(minimumAllowedValue);
            else
                return null;
        }
        private void SetMaximumAllowedValue(double? value)
        {
            if (!value.HasValue)
                this.RemoveMaximumAllowedValue();
            else
            {
                var rootNode = this.GetRootXidMLNode();
                var maximumAllowedValueNode = rootNode.SelectSingleNode("./OKMaximum");
                if (maximumAllowedValueNode != null)
                    maximumAllowedValueNode.Value = LocalNumConverters.GetInvariantString(value);
                else
                    rootNode.AppendChild("OKMaximum", LocalNumConverters.GetInvariantString(value));
                this.Update();
            }
        }
        private void RemoveMaximumAllowedValue()
        {
            var maximumAllowedValueNode = this.GetRootXidMLNode().SelectSingleNode("./OKMaximum");
            if (maximumAllowedValueNode != null)
            {
                maximumAllowedValueNode.DeleteSelf();
                this.Update();
            }
        }

        private double? GetMaximumAllowedValue()
        {
            var maximumAllowedValue = GetRootXidMLNode().SelectNodeValue("./OKMaximum");
            if (!string.IsNullOrEmpty(maximumAllowedValue))
                return LocalNumConverters.GetDoubleFromInvariantString(maximumAllowedValue);
            else
                return null;
        }

        private void SetInputParameterName(string value)
        {
            // Empty and null names are both rejected, so the name element is never cleared through
            // this setter.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");
            var rootNode = this.GetRootXidMLNode();
            var inputParameterNameNode = rootNode.SelectSingleNode("./InParameter");
            if (inputParameterNameNode != null)
            {
                // When renaming, the old name goes to the delegate so the owner can find the entry
                // keyed by that name. For a new element the current name is passed instead,
                // through Update.
                var oldValue = inputParameterNameNode.Value;
                inputParameterNameNode.Value = value;
                // The delegate is called directly instead of through Update, because Update would
                // send the new name and the owner would not find the entry kept under the old one.
                // For example, renaming "P1" to "P2" sends "P1".
                if (UpdateDelegate != null)
                    UpdateDelegate(this, oldValue);
            }
            else
            {
                rootNode.AppendChild("InParameter", value);
                this.Update();
            }
        }

        private void SetInputArgumentName(string value)
        {
            // Null and empty argument names are both rejected, so this setter never clears the
            // element.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");
            var rootNode = this.GetRootXidMLNode();
            var inputArgumentNameNode = rootNode.SelectSingleNode("./InArgumentName");
            if (inputArgumentNameNode != null)
            {
                var oldValue = inputArgumentNameNode.Value;
                inputArgumentNameNode.Value = value;
                // Changing the argument name leaves the parameter name unchanged, so the owner
                // receives the current InParameter value, the same as Update would send.
                if (UpdateDelegate != null)
                    UpdateDelegate(this, this.GetInputParameterName());
            }
            else
            {
                // A first argument name is appended and reported through Update, which passes the
                // current parameter name.
                rootNode.AppendChild("InArgumentName", value);
                this.Update();
            }
        }

        private string GetInputParameterName()
        {
            // This is the name the owner uses to identify the window, so Update and the rename
            // path both read it here.
            return GetRootXidMLNode().SelectNodeValue("./InParameter");
        }

        private string GetInputArgumentName()
        {
            return GetRootXidMLNode().SelectNodeValue("./InArgumentName");
        }

        #endregion

        /// <summary>
        /// Passes the current input parameter name along with this window, so the owner can
        /// identify which window changed.
        /// </summary>
        private void Update()
        {
            // Update reads the parameter name at call time, after the edit, so a newly appended
            // InParameter is reported under its own value.
            if (UpdateDelegate != null)
                UpdateDelegate(this, this.GetInputParameterName());
        }
    }
}
