namespace IXVIVEL.XidML.Algorithms
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.XPath;
    using IXVIVEL.XML;

    /// <summary>
    /// The windowFunction algorithm
    /// </summary>
    /// <remarks>Implements the <see cref="IXVIVEL.XidML.Algorithm" />. Implements the <see cref="IXVIVEL.XidML.Algorithms.IWindowFunctionAlgorithm" />.
    /// <para>Dedicated class for the windowFunction algorithm component. This component is used to determine whether an input parameter
    /// has a value within prescribed limits, and to set the output value to missing accordingly.</para></remarks>
    internal class WindowFunctionAlgorithm : Algorithm, IWindowFunctionAlgorithm
    {
        /// <summary>
        /// Signature matches UpdateWindowDelegate, which each Window handed out by this class holds
        /// so that its edits are written back into this algorithm's XML.
        /// </summary>
        internal delegate void WindowUpdateDelegate(IWindow window, string oldParameterReference);

        /// <summary>
        /// Starts from the default XML that the algorithm descriptor gives for the WindowFunction
        /// type, so a new instance already has its standard structure before any window is added.
        /// </summary>
        internal WindowFunctionAlgorithm(SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(version)
        {
            string xml = XidMLObject.mXidMLDescriptor.GetAlgorithmDescriptor().GetDescriptor(XidMLAlgorithmTypes.WindowFunction).GetDefaultXML();
            InitialiseWithXML(xml);
        }

        /// <summary>
        /// The given XML is handed to the base class as it stands; no default windows are added.
        /// </summary>
        internal WindowFunctionAlgorithm(string xml, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(xml, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowFunctionAlgorithm"/> class.
        /// </summary>
        /// <param name="rootElementName">Name of the root element.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="version">The version.</param>
        internal WindowFunctionAlgorithm(string rootElementName, string componentName, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootElementName, componentName, version)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowFunctionAlgorithm"/> class.
        /// </summary>
        /// <param name="rootNavigator">XPath navigator pointing to the root node of the computer system.</param>
        /// <param name="version">The version.</param>
        internal WindowFunctionAlgorithm(XPathNavigator rootNavigator, SupportedXidMLVersions version = SupportedXidMLVersions.V3_0_0)
            : base(rootNavigator, version)
        {
        }

        /// <summary>
        /// Gets the windows.
        /// </summary>
        public ICollection<IWindow> Windows
        {
            // Each read builds a new list of new Window objects from the current XML, so changes
            // to the returned collection do not add or remove windows.
            get
            {
                return this.GetWindows();
            }
        }

        /// <summary>
        /// Entry point bound into each Window by DoWindowHousekeeping; it forwards to the virtual
        /// UpdateWindow so derived classes can change how edits are applied.
        /// </summary>
        internal void UpdateWindowDelegate(IWindow window, string oldParameterReference)
        {
            this.UpdateWindow(window, oldParameterReference);
        }

        /// <summary>
        /// Updates this object's internal representation.
        /// </summary>
        internal override void Update()
        {
            // With no handler attached, changes stay in this object's XML and nothing is told
            // about them.
            if (this.UpdateDelegate != null)
            {
                this.UpdateDelegate(this);
            }
        }

        /// <summary>
        /// Determines if a window exists for the input paramter
        /// </summary>
        /// <param name="inputParamterName">The name of the input parameter the window applies to</param>
        /// <returns><c>true</c> if a window with the specified input parameter reference exists; otherwise, <c>false</c>.</returns>
        public bool WindowExists(string inputParamterName)
        {
            // An empty name is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(inputParamterName))
            {
                throw new ArgumentNullException("inputParamterName");
            }

            // Matching uses the exact text of the InParameter element, so names that differ only
            // in case count as different windows.
            return this.GetWindowNodeUsingInputParameterName(inputParamterName) != null;
        }

        /// <summary>
        /// Gets a window.
        /// </summary>
        /// <param name="inputParamterName">The name of the input parameter the window applies to</param>
        /// <returns>A window instance</returns>
        /// <exception cref="P:NonExistentWindowException">Thrown if no window with the specified input parameter reference exists</exception>
        public IWindow GetWindow(string inputParamterName)
        {
            if (string.IsNullOrEmpty(inputParamterName))
            {
                throw new ArgumentNullException("inputParamterName");
            }

            // Only the first Window whose InParameter matches is used if the XML holds more than
            // one.
            IXidMLNode foundNode = this.GetWindowNodeUsingInputParameterName(inputParamterName);

            if (foundNode == null)
            {
                throw new NonExistentWindowException(string.Format(CultureInfo.InvariantCulture, "No window with an input paramter of '{0}' exists", inputParamterName));
            }

            IWindow window = new Window(foundNode);
            // Links the window back to this component so that later edits to it reach this XML.
            this.DoWindowHousekeeping(window);

            return window;
        }

        /// <summary>
        /// Gets a window using the name of an argument passed to the algorithm component
        /// </summary>
        /// <param name="argumentName">The name of the argument</param>
        /// <returns>A window instance</returns>
        /// <exception cref="P:NonExistentWindowException">Thrown if no window with the specified argument reference exists</exception>
        public IWindow GetWindowUsingInputArgumentName(string argumentName)
        {
            if (string.IsNullOrEmpty(argumentName))
            {
                throw new ArgumentNullException("argumentName");
            }

            IXidMLNode foundNode = this.GetWindowNodeUsingInputArgumentName(argumentName);

            if (foundNode == null)
            {
                throw new NonExistentWindowException(string.Format(CultureInfo.InvariantCulture, "No window with an argument name of '{0}' exists", argumentName));
            }

            IWindow window = new Window(foundNode);

            this.DoWindowHousekeeping(window);

            return window;
        }

        /// <summary>
        /// Looks up by the InArgumentName element, not by InParameter, so a window created here
        /// without an argument name is never found by this method.
        /// </summary>
        private IXidMLNode GetWindowNodeUsingInputArgumentName(string argumentName)
        {
            // The name is put between single quotes in the XPath, so a name that contains a quote
            // produces an invalid selector.
            string selector = string.Format("./Window[InArgumentName[.='{0}']]", argumentName);

            return this.GetRootXidMLNode().SelectSingleNode(selector);
        }

        /// <summary>
        /// Creates a window for the named input paramter, adding it to this object. No maximum, minimum, start or end index values will be applied
        /// </summary>
        /// <param name="inputParamterName">The name of the input paramter for the window</param>
        /// <returns>A window instance</returns>
        /// <exception cref="P:WindowAlreadyExistsException">A window already exists for the input parameter reference specified</exception>
        public IWindow CreateAndAddWindow(string inputParamterName)
        {
            if (string.IsNullOrEmpty(inputParamterName))
            {
                throw new ArgumentNullException("inputParamterName");
            }

            // The duplicate check keeps at most one window per input parameter, which the name
            // lookups depend on.
            if (this.WindowExists(inputParamterName))
            {
                throw new WindowAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A window that references parameter '{0}' already exists", inputParamterName));
            }

            // All limits are null, so the window has only an InParameter element and no range or
            // index limits.
            string xml = this.GetXMLForWindow(inputParamterName, null, null, null, null);
            this.GetRootXidMLNode().AppendXMLTree(xml);
            // Update runs after the XML is appended and before the lookup, so listeners see the
            // new window before it is returned.
            this.Update();

            // A fresh lookup returns a Window already linked to this component, rather than one
            // built from the XML string.
            return this.GetWindow(inputParamterName);
        }

        /// <summary>
        /// Creates a window for the named input paramter, adding it to this object
        /// </summary>
        /// <param name="inputParamterName">The name of the input paramter for the window</param>
        /// <param name="maximumAllowedValue">Setting a maximum value limit</param>
        /// <param name="minimumAllowedValue">Setting a minimum value limit</param>
        /// <param name="startIndex">Index of packet values at which to start applying the window</param>
        /// <param name="endIndex">Index of packet values at which to stop applying the window</param>
        /// <returns>A window instance</returns>
        /// <exception cref="P:WindowAlreadyExistsException">A window already exists for the input parameter reference specified</exception>
        public IWindow CreateAndAddWindow(string inputParamterName, double? maximumAllowedValue, double? minimumAllowedValue,
                                             int? startIndex, int? endIndex)
        {
            if (string.IsNullOrEmpty(inputParamterName))
            {
                throw new ArgumentNullException("inputParamterName");
            }

            if (this.WindowExists(inputParamterName))
            {
                throw new WindowAlreadyExistsException(string.Format(CultureInfo.InvariantCulture, "A window that references parameter '{0}' already exists", inputParamterName));
            }

            // Only the limits that have a value are written; for example, a maximum of 5 with
            // everything else null gives only InParameter and OKMaximum.
            string xml = this.GetXMLForWindow(inputParamterName, maximumAllowedValue, minimumAllowedValue, startIndex, endIndex);
            this.GetRootXidMLNode().AppendXMLTree(xml);
            this.Update();

            return this.GetWindow(inputParamterName);
        }

        /// <summary>
        /// Removes the window for the named input paramter from this object
        /// </summary>
        /// <param name="inputParamterName">The name of the input paramter for the window</param>
        /// <exception cref="P:NonExistentWindowException">Thrown if no window with the specified input parameter reference exists</exception>
        /// <exception cref="P:ArgumentNullException">Thrown if <paramref name="inputParamterName"/> is a null reference</exception>
        public void RemoveWindow(string inputParamterName)
        {
            if (string.IsNullOrEmpty(inputParamterName))
            {
                throw new ArgumentNullException("inputParamterName");
            }

            // An empty name is rejected above, and a missing window throws below, so Update only
            // runs after a node has really been deleted.
            IXidMLNode foundNode = this.GetWindowNodeUsingInputParameterName(inputParamterName);

            if (foundNode != null)
            {
                foundNode.DeleteSelf();
            }
            else
            {
                throw new NonExistentWindowException(string.Format(CultureInfo.InvariantCulture, "No window with an input paramter of '{0}' exists", inputParamterName));
            }

            this.Update();
        }

        /// <summary>
        /// Gets the maximum number of output parameters allowed by this algorithm.
        /// </summary>
        /// <value>The maximum number of output parameters.</value>
        /// <returns>
        /// Maximum number of output parameters
        /// </returns>
        protected override int? GetMaximumNumberOfOutputParameters()
        {
            // A window function drives only one output, which it marks as missing.
            return 1;
        }

        /// <summary>
        /// oldParameterReference is used to find the node because the window's own InParameter may
        /// already have changed by this point.
        /// </summary>
        protected virtual void UpdateWindow(IWindow window, string oldParameterReference)
        {
            if (window == null)
            {
                throw new ArgumentNullException("window");
            }

            IXidMLNode root = this.GetRootXidMLNode();

            // The cast to Window assumes the IWindow came from this library, and ReplaceSelf takes
            // that window's current node.
            IXidMLNode windowNode = (window as Window).GetRootXidMLNode();

            string selector = string.Format("./Window[InParameter[.='{0}']]", oldParameterReference);
            IXidMLNode foundNode = root.SelectSingleNode(selector);

            if (foundNode != null)
            {
                foundNode.ReplaceSelf(windowNode);

                this.Update();
            }
            else
            {
                // The message is the selector that failed to match, which names the parameter
                // reference that was not found.
                throw new XidMLProcessingException(string.Format(CultureInfo.InvariantCulture, selector));
            }
        }

        protected ICollection<IWindow> GetWindows()
        {
            IList<IWindow> windows = new List<IWindow>();

            XPathNavigator navigator = this.GetXPathNavigator();
            XMLNavigatorHelper helper = new XMLNavigatorHelper();

            // The shared navigator is saved before the Select and restored after the loop, so
            // callers find it where they left it.
            helper.SaveState(navigator);
            string selector = "./Window";
            XPathNodeIterator iterator = navigator.Select(selector);

            while (iterator.MoveNext())
            {
                // Each Window is built from iterator.Current, the node the iterator is on at that
                // step.
                Window iteratorWindow = new Window(iterator.Current);
                this.DoWindowHousekeeping(iteratorWindow);
                windows.Add(iteratorWindow);
            }

            helper.ResetState(navigator);

            return windows;
        }

        private void DoWindowHousekeeping(IWindow window)
        {
            (window as Window).StoreParentComponent(this);
            (window as Window).UpdateDelegate = new WindowUpdateDelegate(this.UpdateWindowDelegate);
        }

        private IXidMLNode GetWindowNodeUsingInputParameterName(string inputParamterName)
        {
            string selector = string.Format("./Window[InParameter[.='{0}']]", inputParamterName);

            return this.GetRootXidMLNode().SelectSingleNode(selector);
        }

        private string GetXMLForWindow(string inputParamterName, double? maximumAllowedValue, double? minimumAllowedValue,
                                        int? startIndex, int? endIndex)
        {
            // Elements are written in the order InParameter, OKMaximum, OKMinimum, StartIndex,
            // EndIndex, with any unset optional elements left out.
            string xml = "<Window>";

            // The name goes into the text without escaping, so characters such as '<' or '&' would
            // break the XML.
            xml += string.Format("<InParameter>{0}</InParameter>", inputParamterName);

            if (maximumAllowedValue.HasValue)
            {
                // Formatting uses the invariant culture, so a value such as 1.5 is always
                // written as "1.5".
                xml += string.Format(CultureInfo.InvariantCulture, "<OKMaximum>{0}</OKMaximum>", maximumAllowedValue);
            }

            if (minimumAllowedValue.HasValue)
            {
                xml += string.Format(CultureInfo.InvariantCulture, "<OKMinimum>{0}</OKMinimum>", minimumAllowedValue);
            }

            if (startIndex.HasValue)
            {
                xml += string.Format("<StartIndex>{0}</StartIndex>", startIndex);
            }

            if (endIndex.HasValue)
            {
                xml += string.Format("<EndIndex>{0}</EndIndex>", endIndex);
            }

            xml += "</Window>";

            return xml;
        }
    }
}
