using System.Collections.Generic;
using System.Windows.Forms;
using TorraTra.ServerCounters;

namespace veltalinPerfMon
{
	/// <summary>
	/// The counters checked in the tree, by counter type and category, with each one's chart
	/// settings: what a preset file holds, and the header of a recording.
	/// </summary>
	public class CounterTypes
	{
		public List<CheckedNodes> Types = new List<CheckedNodes>();

		/// <summary>
		/// Fills Types from the checked counter nodes of the tree (built by LoadTreeView) and the
		/// settings in each counter's CounterTag.
		/// </summary>
		public void BuildNodes(TreeView tree, Dictionary<ServerCounters.CounterType, ServerCounters> counters)
		{
			Types.Clear();
			foreach (TreeNode typeNode in tree.Nodes)
			{
				ServerCounters family = null;
				foreach (KeyValuePair<ServerCounters.CounterType, ServerCounters> kvp in counters)
				{
					if (kvp.Key.Description == typeNode.Text)
					{
						family = kvp.Value;
						break;
					}
				}
				if (family == null)
					continue;
				CheckedNodes type = new CheckedNodes();
				type.Name = typeNode.Text;
				foreach (TreeNode categoryNode in typeNode.Nodes)
				{
					InnerNodes category = new InnerNodes();
					category.Name = categoryNode.Text;
					foreach (TreeNode counterNode in categoryNode.Nodes)
					{
						if (!counterNode.Checked)
							continue;
						Counter cnt = family.Counters[(string)counterNode.Tag];
						CounterTag tag = cnt == null ? null : cnt.Tag as CounterTag;
						if (tag == null)
							continue;
						InnerNode node = new InnerNode();
						node.Name = counterNode.Text;
						node.Grid = tag.Grid;
						node.GridPerSecond = tag.GridPerSecond;
						node.Default = tag.Default;
						node.DefaultPerSecond = tag.DefaultPerSecond;
						node.CurrentScaling = tag.CurrentScaling;
						node.CurrentScalingPerSecond = tag.CurrentScalingPerSecond;
						node.Hidden = tag.Hidden;
						node.HiddenPerSecond = tag.HiddenPerSecond;
						node.Color = tag.Color.Name;
						node.ColorPerSecond = tag.ColorPerSecond.Name;
						node.BGColor = tag.BGColor.Name;
						category.checkedNodes.Add(node);
					}
					if (category.checkedNodes.Count > 0)
						type.RootNodes.Add(category);
				}
				if (type.RootNodes.Count > 0)
					Types.Add(type);
			}
		}
	}

	/// <summary>A counter type (a top node of the tree) and its categories holding checked counters.</summary>
	public class CheckedNodes
	{
		public string Name;
		public List<InnerNodes> RootNodes = new List<InnerNodes>();
	}

	/// <summary>A category and its checked counters.</summary>
	public class InnerNodes
	{
		public string Name;
		public List<InnerNode> checkedNodes = new List<InnerNode>();
	}

	/// <summary>A checked counter (by the text of its node) and its chart settings; colours by name.</summary>
	public class InnerNode
	{
		public string Name;
		public bool Grid;
		public bool GridPerSecond;
		public bool Default;
		public bool DefaultPerSecond;
		public long CurrentScaling;
		public long CurrentScalingPerSecond;
		public bool Hidden;
		public bool HiddenPerSecond;
		public string Color;
		public string ColorPerSecond;
		public string BGColor;
	}
}
