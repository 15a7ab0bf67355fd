/*
 * Holds one named result of a system-information query as a tree: a list of display strings plus
 * child results, each child carrying "Property = value" lines. The retriever fills the nodes and
 * children, Filter trims the first child's lines down to chosen properties, and the mapper walks
 * the tree to text.
 */
using System;
using System.Collections.Generic;
namespace ch.iterate.mountainduck.windows.Reporting
{
    public class ManagementInfoResult
    {
        private readonly List<ManagementInfoResult> _childResults = new List<ManagementInfoResult>();

        private readonly string _name;

        private readonly List<string> _nodes = new List<string>();

        public List<ManagementInfoResult> ChildResults
        {
            get { return _childResults; }
        }

        public string Name
        {
            get { return _name; }
        }

        public List<string> Nodes
        {
            get { return _nodes; }
        }

        public ManagementInfoResult(string name)
        {
            _name = name;
        }

        public void AddChildren(IEnumerable<ManagementInfoResult> children)
        {
            ChildResults.AddRange(children);
        }

        public void AddNode(string node)
        {
            _nodes.Add(node);
        }

        /// <summary>
        /// Keeps only the first child's lines that contain a filter string followed by " = ". For
        /// example, filter "Version" keeps "Version = 10.0" but drops "BuildNumber = 1". At least
        /// one child is required, other children are left as they are, and the method returns this
        /// for chaining.
        /// </summary>
        public ManagementInfoResult Filter(string[] filterStrings)
        {
            var filteredChildResults = new List<string>();
            foreach (var node in ChildResults[0].Nodes)
            {
                foreach (var s in filterStrings)
                {
                    if (node.Contains(s + " = "))
                    {
                        filteredChildResults.Add(node);
                        // The break stops a line from being added twice when several filters match
                        // it.
                        break;
                    }
                }
            }
            ChildResults[0].Clear();
            ChildResults[0].AddRange(filteredChildResults);
            return this;
        }

        private void AddRange(IEnumerable<string> nodes)
        {
            _nodes.AddRange(nodes);
        }

        private void Clear()
        {
            _nodes.Clear();
        }
    }
}
