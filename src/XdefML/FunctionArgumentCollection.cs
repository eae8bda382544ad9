/*
 * Keeps a set of function arguments in step with the Argument children of one parent element,
 * using the Index attribute, compared as text, as each argument's identity. The XML constructor
 * fills the base collection through BuildUpCollection, which calls back into CollectionBuilder.
 * The parameterless constructor uses a detached placeholder parent and builds nothing. Insertion
 * rejects an index already present and returns an argument built over the stored element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IXVIVEL.XdefML;

namespace IXVIVEL.XdefML
{
    internal class FunctionArgumentCollection : SimpleCollectionBase<IFunctionArgument>
    {
        private readonly XElement functionArgumentsElement;
        private XNamespace dns = NamespaceManager.defaultNamespace;

        internal FunctionArgumentCollection()
        {
            // A new parent not attached to any document; arguments added later live only under
            // this element.
            functionArgumentsElement = new XElement(dns + "VirtualFunctionArgumentParent");
        }

        internal FunctionArgumentCollection(XElement functionArgumentsElement)
        {
            this.functionArgumentsElement = functionArgumentsElement;
            // Must come after the field is set, since the build-up calls CollectionBuilder, which
            // reads functionArgumentsElement.
            base.BuildUpCollection();
        }

        protected override IFunctionArgument InsertItem(IFunctionArgument item)
        {
            // Index values are compared as strings; for example, an item with Index 3 clashes with
            // any stored Argument whose Index text is 3.
            if (functionArgumentsElement.Elements(dns + "Argument")
                .Where(a => a.Attribute("Index").Value == item.Index.ToString())
                .Any())
                throw new ArgumentException($"A function argument with the index {item.Index} already exists");

            var element = new XElement(dns + "Argument",
                                   new XAttribute("Index", item.Index.ToString()),
                                   item.PropagateReference.CreateElement(p => new XAttribute("PropagateReference", p)),
                                   item.Value);
            functionArgumentsElement.Add(element);

            return element.BuildFunctionArgument();
        }

        protected override void RemoveItemAt(int index)
        {
            IFunctionArgument f = this[index];

            // Pairs each Argument with its Index attributes, so arguments without one drop out,
            // and removes every argument whose Index text matches that of the argument at the
            // given position.
            functionArgumentsElement.Elements(dns + "Argument")
                .SelectMany(fa => fa.Attributes("Index"), (fa, a) => new { fa, a })
                .Where(a => a.a.Value == f.Index.ToString())
                .Select(a => a.fa).Remove();
        }

        protected override void CollectionBuilder(Action<IFunctionArgument> updateCollection)
        {
            foreach (var fe in functionArgumentsElement.Elements(dns + "Argument"))
            {
                updateCollection(fe.BuildFunctionArgument());
            }
        }

        protected override bool RemoveAnItem(IFunctionArgument item)
        {
            // Materialised with ToList so the same matches are both tested and removed.
            var elements = functionArgumentsElement.Elements(dns + "Argument")
                .SelectMany(fa => fa.Attributes("Index"), (fa, a) => new { fa, a })
                .Where(a => a.a.Value == item.Index.ToString())
                .Select(a => a.fa)
                .ToList();

            if (elements.Any())
            {
                elements.Remove();
                return true;
            }
            else return false;

        }
    }
}
