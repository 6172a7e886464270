/*
 * Spatial index over a 2D box in the x-z plane that builds a complete quadtree of fixed depth up
 * front, so afterwards only item lists and counts change. Add clamps a point into the root box and
 * descends by comparing it with each node's midpoints, raising ChildItemCount on every node
 * passed, until a leaf stores the item record. A dictionary maps each object to its record and
 * owning leaf, which Remove and Move use to reach the leaf and walk parent links to fix counts.
 * Query skips subtrees with no items or no overlap with the range, and calls back for each stored
 * point inside it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 四叉树
/// </summary>
public class YQ2QuadTree<T>{
	/// <summary>
	/// Every node is built here, so the tree shape never changes later; with maxDepth 2 the root
	/// gets four inner nodes and each of those gets four leaves, 16 leaves in all.
	/// </summary>
	public YQ2QuadTree(YQ2AABBBox2D world, byte maxDepth)
	{
		this.m_Root = MemoryManage.Create<TreeNode>(new TreeNode(world.Clone(), null));
		this.m_MaxDepth = maxDepth;
		CreateChilds(this.m_Root, (float)0);
	}
	private void CreateChilds(TreeNode node, float depth)
	{
		YQ2AABBBox2D aABBBox2D = node.Box;
		// Half extents and midpoints: for a box from x 0 to 100, num2 is 50 and num4 is 50; LB and
		// RB lie below the z midpoint, LT and RT above it.
		float num = (aABBBox2D.maxz - aABBBox2D.minz) / 2f;
		float num2 = (aABBBox2D.maxx - aABBBox2D.minx) / 2f;
		float num3 = aABBBox2D.minz + num;
		float num4 = aABBBox2D.minx + num2;
		YQ2AABBBox2D Box = MemoryManage.Create<YQ2AABBBox2D>( new YQ2AABBBox2D(aABBBox2D.minx, aABBBox2D.minz, num4, num3));
		YQ2AABBBox2D Box2 = MemoryManage.Create<YQ2AABBBox2D>( new YQ2AABBBox2D(num4, aABBBox2D.minz, aABBBox2D.maxx, num3));
		YQ2AABBBox2D aABBBox2D2 = MemoryManage.Create<YQ2AABBBox2D>( new YQ2AABBBox2D(aABBBox2D.minx, num3, num4, aABBBox2D.maxz));
		YQ2AABBBox2D Box3 = MemoryManage.Create<YQ2AABBBox2D>( new YQ2AABBBox2D(num4, num3, aABBBox2D.maxx, aABBBox2D.maxz));
		// Depth counts from 0 at the root; a node at maxDepth-1 gets Leaf children and stops
		// recursing, and every shallower node gets TreeNode children.
		if (depth == (float)(this.m_MaxDepth - 1))
		{
			node.LB = MemoryManage.Create<Leaf>(new Leaf(Box, node));
			node.RB = MemoryManage.Create<Leaf>(new Leaf(Box2, node));
			node.LT = MemoryManage.Create<Leaf>(new Leaf(aABBBox2D2, node));
			node.RT = MemoryManage.Create<Leaf>(new Leaf(Box3, node));
		}
		else
		{
			node.LB = MemoryManage.Create<TreeNode>(new TreeNode(Box, node));
			node.RB = MemoryManage.Create<TreeNode>(new TreeNode(Box2, node));
			node.LT = MemoryManage.Create<TreeNode>(new TreeNode(aABBBox2D2, node));
			node.RT = MemoryManage.Create<TreeNode>(new TreeNode(Box3, node));
			depth += 1f;
			this.CreateChilds((TreeNode)node.LB, depth);
			this.CreateChilds((TreeNode)node.RB, depth);
			this.CreateChilds((TreeNode)node.LT, depth);
			this.CreateChilds((TreeNode)node.RT, depth);
		}
	}
	public void Add(T item, float x, float z)
	{
		// Clamping to the root box means the descent always ends in a leaf; for example, an x past
		// the right edge is stored as maxx.
		this.PointFixes(ref x, ref z);
		TreeItem titem = MemoryManage.Create<TreeItem>(new TreeItem());
		titem.obj = item;
		titem.x = x;
		titem.z = z;
		this.Add(titem, this.m_Root, 0f);
	}
	public void Remove(T item)
	{
		if (!this.m_TreeItems.ContainsKey(item))
		{
			return;
		}
		TreeItem item2 = this.m_TreeItems[item];
		Leaf owner = item2.owner;
		owner.Items.Remove(item2);
		this.m_TreeItems.Remove(item);
		TreeNode parent = owner.Parent;
		// Every ancestor of the leaf counted the item on the way down, so each one is decremented,
		// up to and including the root.
		do
		{
			parent.ChildItemCount--;
			parent = parent.Parent;
		}
		while (parent != null);
	}
	public void Move(T item, float newx, float newz)
	{
		if (!this.m_TreeItems.ContainsKey(item))
		{
			this.Add(item, newx, newz);
			return;
		}
		TreeItem titem = this.m_TreeItems[item];
		titem.x = newx;
		titem.z = newz;
		Leaf owner = titem.owner;
		// If the item stays inside the same leaf, only its stored coordinates need updating.
		if (owner.Box.Contains(newx, newz))
		{
			return;
		}
		owner.Items.Remove(titem);
		this.PointFixes(ref newx, ref newz);
		TreeNode parent = owner.Parent;
		// num is the depth of parent: the leaf's parent sits at maxDepth-1 and each step up
		// subtracts one, so the re-add below starts descending at the right level.
		int num = this.m_MaxDepth - 1;
		while (true)
		{
			// The ancestor that is kept is decremented too, because Add increments it again as it
			// descends from there.
			parent.ChildItemCount--;
			if (parent.Box.Contains(newx, newz))
			{
				break;
			}
			num--;
			parent = parent.Parent;
			if (!(parent != null))
			{
				return;
			}
		}
		this.Add(titem, parent, (float)num);
	}
	public void Query(YQ2AABBBox2D range, Action<T> recall)
	{
		this.Query(range, this.m_Root, 0, recall);
	}
	public void ClearItems()
	{
		this.m_TreeItems.Clear();
		this.ClearItems(this.m_Root, 0);
	}
	private void ClearItems(TreeNode node, int depth)
	{
		if (depth == this.m_MaxDepth - 1)
		{
			((Leaf)node.LB).Items.Clear();
			((Leaf)node.RB).Items.Clear();
			((Leaf)node.LT).Items.Clear();
			((Leaf)node.RT).Items.Clear();
		}
		else
		{
			node.ChildItemCount = 0;
			depth++;
			this.ClearItems((TreeNode)node.LB, depth);
			this.ClearItems((TreeNode)node.RB, depth);
			this.ClearItems((TreeNode)node.LT, depth);
			this.ClearItems((TreeNode)node.RT, depth);
		}
	}
	private void Query(YQ2AABBBox2D range, TreeNode node, int depth, Action<T> recall)
	{
		// An empty subtree is pruned before any box test.
		if (node.ChildItemCount <= 0)
		{
			return;
		}
		if (!range.Intersect(node.Box))
		{
			return;
		}
		TreeNode treeNode = node;
		if (depth == this.m_MaxDepth - 1)
		{
			this.Query(range, (Leaf)treeNode.LB, recall);
			this.Query(range, (Leaf)treeNode.RB, recall);
			this.Query(range, (Leaf)treeNode.LT, recall);
			this.Query(range, (Leaf)treeNode.RT, recall);
		}
		else
		{
			depth++;
			this.Query(range, (TreeNode)treeNode.LB, depth, recall);
			this.Query(range, (TreeNode)treeNode.RB, depth, recall);
			this.Query(range, (TreeNode)treeNode.LT, depth, recall);
			this.Query(range, (TreeNode)treeNode.RT, depth, recall);
		}
	}
	private void Query(YQ2AABBBox2D range, Leaf leaf, Action<T> recall)
	{
		if (!range.Intersect(leaf.Box))
		{
			return;
		}
		// Overlap with the leaf box is not enough, so each item's own point is tested and only
		// points inside range reach the callback.
		for (int i = 0; i < leaf.Items.Count; i++)
		{
			TreeItem treeItem = leaf.Items[i];
			if (range.Contains(treeItem.x, treeItem.z))
			{
				recall(treeItem.obj);
			}
		}
	}
	private void Add(TreeItem titem, TreeNode node, float depth)
	{
		YQ2AABBBox2D aABBBox2D = node.Box;
		float num = (aABBBox2D.maxz - aABBBox2D.minz) / 2f;
		float num2 = (aABBBox2D.maxx - aABBBox2D.minx) / 2f;
		float num3 = aABBBox2D.minz + num;
		float num4 = aABBBox2D.minx + num2;
		float x = titem.x;
		float z = titem.z;
		// The count is raised before a child is chosen, so every node on the path includes the
		// item.
		node.ChildItemCount++;
		if (depth == (float)(this.m_MaxDepth - 1))
		{
			// Strict less-than sends points on a midline to the right or top child; x equal to
			// num4 goes to RB or RT.
			if (z < num3)
			{
				if (x < num4)
				{
					this.Add(titem, (Leaf)node.LB);
				}
				else
				{
					this.Add(titem, (Leaf)node.RB);
				}
			}
			else if (x < num4)
			{
				this.Add(titem, (Leaf)node.LT);
			}
			else
			{
				this.Add(titem, (Leaf)node.RT);
			}
		}
		else if (z < num3)
		{
			if (x < num4)
			{
				this.Add(titem, (TreeNode)node.LB, depth + 1f);
			}
			else
			{
				this.Add(titem, (TreeNode)node.RB, depth + 1f);
			}
		}
		else if (x < num4)
		{
			this.Add(titem, (TreeNode)node.LT, depth + 1f);
		}
		else
		{
			this.Add(titem, (TreeNode)node.RT, depth + 1f);
		}
	}
	private void Add(TreeItem titem, Leaf node)
	{
		titem.owner = node;
		// The dictionary keeps the first record for an object, so a Move re-adding the same record
		// leaves it unchanged; a second public Add of the same object puts a new record in the
		// leaf while the dictionary still points at the earlier one.
		if (!this.m_TreeItems.ContainsKey(titem.obj))
		{
			this.m_TreeItems.Add(titem.obj, titem);
		}
		node.Items.Add(titem);
	}
	private void PointFixes(ref float x, ref float z)
	{
		YQ2AABBBox2D aABBBox2D = this.m_Root.Box;
		if (x < aABBBox2D.minx)
		{
			x = aABBBox2D.minx;
		}
		else if (x > aABBBox2D.maxx)
		{
			x = aABBBox2D.maxx;
		}
		if (z < aABBBox2D.minz)
		{
			z = aABBBox2D.minz;
		}
		else if (z > aABBBox2D.maxz)
		{
			z = aABBBox2D.maxz;
		}
	}
	// 对象到其在树中条目的映射
	private Dictionary<T, TreeItem> m_TreeItems = MemoryManage.Create<Dictionary<T, TreeItem>>(new Dictionary<T,TreeItem>());
	private TreeNode m_Root;
	/// <summary>
	/// Number of TreeNode levels; the leaves sit one level below, at depth m_MaxDepth.
	/// </summary>
	private int m_MaxDepth;
	private class TreeNodeBase
	{
		public TreeNodeBase(YQ2AABBBox2D Box, TreeNode Parent)
		{
			this.Parent = Parent;
			this.Box = Box.Clone();
		}
		public readonly YQ2AABBBox2D Box;
		public readonly TreeNode Parent;
	}
	private class TreeNode : YQ2QuadTree<T>.TreeNodeBase
	{
		public TreeNode(YQ2AABBBox2D Box, TreeNode Parent) : base(Box, Parent)
		{
		}
		public TreeNodeBase LT;
		public TreeNodeBase RT;
		public TreeNodeBase LB;
		public TreeNodeBase RB;
		/// <summary>
		/// Number of items stored in leaves under this node, kept in step by Add, Remove and Move.
		/// </summary>
		public int ChildItemCount;
	}
	private class Leaf : TreeNodeBase
	{
		public Leaf(YQ2AABBBox2D Box, TreeNode Parent):base(Box, Parent)
		{
		}
		// 叶子中存储的对象
		public List<TreeItem> Items = MemoryManage.Create<List<TreeItem>>(new List<TreeItem>());
	}
	private class TreeItem
	{
		public T obj;
		/// <summary>
		/// The leaf that currently holds the item; Remove and Move start their upward walk from its
		/// Parent.
		/// </summary>
		public Leaf owner;
		public float x;
		public float z;
	}
}
