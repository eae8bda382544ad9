using System;
using System.Xml.XPath;
using IXVIVEL.XML;

namespace IXVIVEL.XidML
{
    /// <summary>
    /// An abstract class representing an input or output parameter to an algorithm.
    /// </summary>
    internal abstract class AlgorithmArgument : XidMLObject , IAlgorithmArgument
	{


		/// <summary>
		/// Gets or sets the argument name
		/// </summary>
		/// <exception cref="System.ArgumentNullException">Thrown if name is null</exception>
		public string Name
		{
			get{ return GetName(); }
			set{ SetName(value); }
		}

		/// <summary>
		/// Gets or sets the parameter reference of this argument
		/// </summary>
		public string ParameterReference
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Gets the referenced parameter of this argument.
		/// </summary>
		public IParameter Parameter
		{
			get{throw new NotImplementedException();}
		}
		

		/// <summary>
		/// Gets the name of this argument.
		/// </summary>
		protected string GetName()
		{
			// Returns whatever GetValueAtXPath yields when there is no Name attribute. Only the
			// setter throws in that case.
			string name = GetValueAtXPath("./@Name");
			return name;
		}

		/// <summary>
		/// Sets the name of this argument.
		/// </summary>
		/// <param name="name">The new name</param>
		/// <exception cref="ArgumentNullException">Thrown if name is null</exception>
		/// <exception cref="XidMLProcessingException">Thrown if name attribute does not exist</exception>
		protected void SetName(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			// Get us to the Name attribute
			IXidMLNode node = GetRootXidMLNode().SelectSingleNode("./@Name");
			if (node != null)
			{
				string oldName = node.Value;
				// An unchanged name writes nothing and leaves the parent untouched.
				if (oldName != name)
				{
					// Set the value to be the new name
					node.Value = name;
					// Also make sure that we update this node within the XidML if we're an input or output 
					if (GetParentComponent() != null)
					{
						// The lookup uses the old name because the parent document still holds the
						// element under that name until it is replaced.
						this.UpdateComponentNavigator(GetParentComponent(), oldName);
					}
				}
			}
			else
			{
				throw new XidMLProcessingException("No 'Name' attribute");
			}			
		}

		/// <summary>
		/// Finds Input or Output components within the parent component to which this parameter argument
		/// belongs and updates this information accordingly.
		/// </summary>
		/// <param name="component">A component</param>
		/// <param name="name">Name of parameter within the supplied component to search for</param>
		/// <remarks>Used to keep the Algorithm's description of an input or output parameter up to date
		/// </remarks>
		///<exception cref="XidMLProcessingException">Thrown when the parameter type is unknown or the node cannot be found</exception>
		/// <exception cref="ArgumentNullException">Thrown if component is null</exception>
		protected void UpdateComponentNavigator(IFtiComponent component, string name)
		{
			if (component == null)
			{
				throw new ArgumentNullException("component");
			}
			IXidMLNode rootNode = GetRootXidMLNode();
			IXidMLNode parentNode = component.GetRootXidMLNode();
			string xp = "";
			if (this is InputAlgorithmParameter)
			{
				// The descendant search means the first Input with this name anywhere below the
				// parent is the one replaced.
				xp = string.Format(".//Input[@Name='{0}']", name);
			}
			else if(this is OutputAlgorithmParameter)
			{
				xp = string.Format(".//Output[@Name='{0}']", name);
			}
			else
			{
				throw new XidMLProcessingException("Unknown parameter type");
			}
			IXidMLNode foundNode = parentNode.SelectSingleNode(xp);
			if (foundNode != null)
			{
				// The parent's element is swapped for this argument's whole root node, and the
				// parent is then updated so the change reaches the file.
				foundNode.ReplaceSelf(rootNode);
				(component as FtiComponent).Update();
			}
			else
			{
				throw new XidMLProcessingException("Couldn't update XidML");
			}
		}
	}
}
