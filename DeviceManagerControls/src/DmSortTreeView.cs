/*
 * Keeps a WinForms tree of groups and network devices ordered, and finds, inserts, moves, relabels
 * and removes nodes by IP address or backslash path. Each node's Tag holds a colon-separated
 * record "type:ip:hostname:model:". Type 0 is a group, 1 to 6 are devices, and a device's link
 * copy adds 6 to its type. Nearly every method reads the type from the first Tag character and
 * recurses into groups, so every node needs a Tag in this form. Insert methods take their position
 * from GetIPIndex or GetGroupIndex, which keeps siblings sorted without calling a sort. The
 * display style in nStyle decides how SetNodeText labels device nodes.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceManager.Controls
{
	/// <summary>
	/// Summary description for DmSortTreeView.
	/// </summary>
	public class DmSortTreeView : TreeView
	{
		#region Initialization
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Display style used by SetNodeText: 0 shows the IP only, 1 shows the host name when there
		/// is one, and any other value shows "ip (name)".
		/// </summary>
		private int nStyle = 0;
		#endregion

		#region construction-destruction
		/// <summary>
		/// Adding the control to the container lets the container dispose it along with the
		/// container's other components.
		/// </summary>
		public DmSortTreeView(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public DmSortTreeView()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Turns on dragging and wires the three drag handlers; without AllowDrop the DragEnter and
		/// DragOver handlers are never raised.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// sortTreeView1
			// 
			this.AllowDrop = true;
			this.DragOver += new DragEventHandler(DragDropTreeView_DragOver);
			this.DragEnter += new DragEventHandler(DragDropTreeView_DragEnter);
			this.ItemDrag += new ItemDragEventHandler(DragDropTreeView_ItemDrag);
		}
		#endregion construction-destruction

		#region Find Methods
		/// <summary>
		/// Find an IP Device Node within a TreeView
		/// </summary>
		public TreeNode GetIPNode(string strIP, TreeNode tnNode)
		{
			// A null tnNode searches from the tree's root collection. Group nodes are searched
			// depth-first, and the first device whose Tag IP matches exactly is returned. Link
			// nodes (type 7 and up) are never matched here.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
			{
				// Only the first Tag character is parsed, so every node needs a Tag whose first
				// character is a digit.
				int tag = int.Parse(nodeCol[i].Tag.ToString().Substring(0, 1));
				if (tag == 0)
				{
					TreeNode tempNode = GetIPNode(strIP, nodeCol[i]);
					if (tempNode != null)
						return tempNode;
				}
				else if (tag >= 1 && tag <= 6)
				{
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					if (strTag[1] == strIP)
						return nodeCol[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Find an IP Device Node with a specified IP Tag
		/// </summary>
		public TreeNode GetIPNode(string strIP, TreeNode tvNode, string strTag)
		{
			// Searches only the direct children of tvNode, with no recursion. A child matches when
			// its type character equals strTag and its Tag IP equals strIP.
			int	count = tvNode.Nodes.Count;
			TreeNodeCollection nodeCol = tvNode.Nodes;
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == strTag)
				{
					string[] items = nodeCol[i].Tag.ToString().Split(':');
					if (items[1] == strIP)
						return nodeCol[i];
				}
			return null;	
		}

		/// <summary>
		/// Find a Group Node with the specified group Name
		/// </summary>
		public TreeNode GetGroupNode(string strGroupName, TreeNode tvNode)
		{
			// Searches only the direct children, and matches group names without regard to case.
			int	count = tvNode.Nodes.Count;
			TreeNodeCollection nodeCol = tvNode.Nodes;
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0" && StringCompare(strGroupName, nodeCol[i].Text) == 0)
					return nodeCol[i];
			return null;	
		}

		/// <summary>
		/// Find a Node by a path. e.g. Root\Group1\Device1 
		/// </summary>
		public TreeNode GetNode(string str)
		{
			// The first path segment is matched case-sensitively against the root nodes. Later
			// segments must name group nodes and are matched without case. For example,
			// "Root\Group1" gives strItem "Root", and then the loop walks "Group1\". A path with
			// only a root name returns that root, or null if no root has that name.
			TreeNodeCollection nodeCol = this.Nodes[0].Nodes;
			TreeNode nCurrent = null;
			// The trailing backslash makes every segment, the last one included, end in a
			// separator, so the loop can cut segments with IndexOf.
			str = str + '\\';
			int	index = str.IndexOf('\\');
			string strItem = str.Substring(0, index);

			for(int i = 0; i < this.Nodes.Count; i++)
			{
				if (this.Nodes[i].Text == strItem)
				{
					nodeCol = this.Nodes[i].Nodes;
					nCurrent = this.Nodes[i];
					break;
				}
			}

			str = str.Substring(index + 1);
			if (str == "")
				return nCurrent;

			while ((index = str.IndexOf('\\')) > -1)
			{
				strItem = str.Substring(0, index);
				bool bFound = false;
				for (int i = 0; i < nodeCol.Count; i++)
				{
					TreeNode tn = nodeCol[i];
					if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0" && string.Compare(strItem, tn.Text, true) == 0)
					{
						bFound = true;
						nCurrent = tn;
						nodeCol = nCurrent.Nodes;
						break;
					}
				}
				// The walk stops at the first missing segment, and null is returned instead of a
				// partial match.
				if (!bFound)
					return null;
				str = str.Substring(index + 1);
			}
			return nCurrent;
		}
		#endregion Find Methods


		#region Count Methods
		/// <summary>
		/// return number of Devices within a tree view
		/// </summary>
		public int GetDeviceCount(TreeNode tvNode)
		{
			// Counts device nodes (types 1 to 6) in all nested groups, and leaves link nodes out.
			// A null tvNode counts the whole tree.
			int	count, tag;
			TreeNodeCollection nodeCol;
			if (tvNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tvNode.Nodes.Count;
				nodeCol = tvNode.Nodes;
			}
			int nCount = 0;
			for (int i = 0; i < count; i++)
			{
				tag = int.Parse(nodeCol[i].Tag.ToString().Substring(0, 1));
				if (tag == 0)
					nCount += GetDeviceCount(nodeCol[i]);
				else if (tag >= 1 && tag <= 6)
					nCount++;
			}
			return nCount;
		}

		/// <summary>
		/// Checks to see if a device named strIP Exists within a tree view
		/// </summary>
		public bool IsDeviceExists(TreeNode tnNode, string strIP)
		{
			// Any node that is not a group counts here, link nodes included. Groups are searched
			// recursively.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
			{
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")
				{
					if (IsDeviceExists(nodeCol[i], strIP))
						return true;
				}
				else
				{
					string[] items = nodeCol[i].Tag.ToString().Split(':');
					if (items[1] == strIP)
						return true;
				}
			}
			return false;			
		}

		/// <summary>
		/// Checks to see if a group named strGroupName Exists within a tree view
		/// </summary>
		public bool IsGroupExists(string strGroupName, TreeNode tvNode)
		{
			// Checks only the direct children (or the roots when tvNode is null), and ignores case
			// in the name.
			int	count;
			TreeNodeCollection nodeCol;
			if (tvNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tvNode.Nodes.Count;
				nodeCol = tvNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0" && StringCompare(strGroupName, nodeCol[i].Text) == 0)
					return true;
			return false;
		}
		#endregion Count Methods
		

		#region Insert Methods
		/// <summary>
		/// Given an IP address and a tree node return the index that this device should occupy
		/// </summary>
		private int GetIPIndex(string strIP, TreeNode tvNode, bool bOriginal)
		{
			int	count = tvNode.Nodes.Count;
			TreeNodeCollection nodeCol = tvNode.Nodes;

			int i;
			for (i = 0; i < count; i++)
			{
				string[] strTag = nodeCol[i].Tag.ToString().Split(':');
				if (strTag[0] == "0")
					return i;
				int nCompare = IpCompare(strIP, strTag[1]);
				if (nCompare == -1)
					return i;
				else if (nCompare == 0)
				{
					// With bOriginal set, a duplicate IP is placed before its equal. Without it,
					// the scan passes all equals and places the new node after them.
					if (bOriginal)
						return i;
				}
			}
			return i;
		}

		/// <summary>
		/// Move or Copy an IP Device Node From One Node to Another
		/// </summary>
		public void MoveDeviceItem(TreeNode srcNode, TreeNode DestNode, bool bCopy)
		{
			// The source node is never removed here; the caller decides whether this was a move.
			string[] strTag = srcNode.Tag.ToString().Split(':');
			TreeNode tnNew = new TreeNode(srcNode.Text);
			int	tag = int.Parse(strTag[0]);
			if (bCopy || tag >= 7)
				DestNode.Nodes.Insert(GetIPIndex(strTag[1], DestNode, false), tnNew);
			else
				DestNode.Nodes.Insert(GetIPIndex(strTag[1], DestNode, true), tnNew);				
			if (bCopy && tag <= 6)
			{
				string strIP = srcNode.Tag.ToString().Substring(srcNode.Tag.ToString().IndexOf(':'));
				tnNew.Tag = string.Format("{0}{1}", tag + 6, strIP);
				tnNew.ImageIndex = tnNew.SelectedImageIndex = tag + 6;
			}
			else
			{
				tnNew.Tag = srcNode.Tag;
				tnNew.ImageIndex = tnNew.SelectedImageIndex = tag;
			}
			tnNew.ForeColor = srcNode.ForeColor;
		}

		/// <summary>
		/// Walks a cloned subtree recursively and turns every device (types 1 to 6) into its link
		/// type, with the matching image index. Groups keep type 0.
		/// </summary>
		private void SetLinkImages(TreeNode tnNew)
		{
			int tag = int.Parse(tnNew.Tag.ToString().Substring(0, 1));
			if (tag != 0 && tag <= 6)
			{
				string strIP = tnNew.Tag.ToString().Substring(tnNew.Tag.ToString().IndexOf(':'));
				tnNew.Tag = string.Format("{0}{1}", tag + 6, strIP);
				tnNew.SelectedImageIndex = tnNew.ImageIndex = tag + 6;
			}
			int count = tnNew.Nodes.Count;
			for (int i = 0; i < count; i++)
				SetLinkImages(tnNew.Nodes[i]);
		}


		/// <summary>
		/// Move or Copy an Group Node From One node to Another Group or the Root
		/// </summary>
		public void MoveGroupItem(TreeNode srcNode, TreeNode DestNode, bool bCopy)
		{
			// Clone copies the whole subtree, so a group's devices and subgroups move with it. The
			// insert index is taken from the group's name among the destination's existing groups.
			TreeNode tnNew = (TreeNode)srcNode.Clone();
			DestNode.Nodes.Insert(GetGroupIndex(srcNode.Text, DestNode), tnNew);
			if (bCopy)
				SetLinkImages(tnNew);
		}

		/// <summary>
		/// find the group node, create it if it does not exist
		/// </summary>
		public TreeNode GetParentGroupNode(string str)
		{
			// Works like GetNode, but creates each missing group on the way, so it never returns
			// null. A missing root is added through InsertGroup. Missing deeper groups get the
			// "0::::" Tag and are inserted in name order.
			TreeNodeCollection nodeCol = null;
			TreeNode nCurrent = null;
			str = str + '\\';
			int	index = str.IndexOf('\\');
			string strItem = str.Substring(0, index);
			bool bFound = false;

			for(int i = 0; i < this.Nodes.Count; i++)
			{
				if (this.Nodes[i].Text == strItem)
				{
					nodeCol = this.Nodes[i].Nodes;
					nCurrent = this.Nodes[i];
					bFound = true;
					break;
				}
			}
			if(!bFound)
			{
				nCurrent = InsertGroup(strItem, null);
				nodeCol = nCurrent.Nodes;
			}

			str = str.Substring(index + 1);
			if (str == "")
				return nCurrent;

			while ((index = str.IndexOf('\\')) > -1)
			{
				strItem = str.Substring(0, index);
				bFound = false;
				for (int i = 0; i < nodeCol.Count; i++)
				{
					TreeNode tn = nodeCol[i];
					if (tn.Tag.ToString().Substring(0, 1) == "0" && string.Compare(strItem, tn.Text, true) == 0)
					{
						bFound = true;
						nCurrent = tn;
						break;
					}
				}

				if(!bFound)
				{
					TreeNode tn = new TreeNode(strItem, 0, 0);
					tn.Tag = "0::::";
					nCurrent.Nodes.Insert(GetGroupIndex(strItem, nCurrent), tn);
					nodeCol = tn.Nodes;
					nCurrent = tn;
				}
				else
					nodeCol = nCurrent.Nodes;
				str = str.Substring(index + 1);
			}
			return nCurrent;
		}
		#endregion Insert Methods


		#region Compare Methods
		/// <summary>
		/// Compares without regard to case. GetGroupIndex treats a result of exactly -1 as "sorts
		/// before".
		/// </summary>
		protected int StringCompare(string str1, string str2)
		{
			return string.Compare(str1, str2, true);
		}

		protected internal static short IpCompare(string strIP1, string strIP2)
		{
			while (true)
			{		
				int index1 = strIP1.IndexOf('.');
				int index2 = strIP2.IndexOf('.');
				int n1, n2;
				if (index1 > -1)
					n1 = int.Parse(strIP1.Substring(0, index1));
				else
					n1 = int.Parse(strIP1);
				if (index2 > -1)
					n2 = int.Parse(strIP2.Substring(0, index2));
				else
					n2 = int.Parse(strIP2);
				if (n1 < n2)
					return -1;
				if (n1 > n2)
					return 1;
				// Reached only when the current fields are equal, so the shorter address decides
				// the order.
				if (index1 == -1 || index2 == -1)
				{
					if (index1 == -1 && index2 == -1)
						return 0;

					if (index1 == -1 && index2 > -1)
						return -1;

					if (index2 == -1 && index1 > -1)
						return 1;
				}
				strIP1 = strIP1.Substring(index1 + 1);
				strIP2 = strIP2.Substring(index2 + 1);
			}
		}
		#endregion Compare Methods
	
		#region Sorting Methods
		/// <summary>
		/// Given a group and a group node get the index that this group should occupy
		/// </summary>
		public int GetGroupIndex(string strGrpName, TreeNode tvNode)
		{
			// Device nodes are skipped. The new group goes before the first existing group whose
			// name sorts after it, or at the end. At root level, a group named "NewDevices" stops
			// the scan, so new root groups are always placed ahead of it.
			int	count;
			TreeNodeCollection nodeCol;
			if (tvNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tvNode.Nodes.Count;
				nodeCol = tvNode.Nodes;
			}
			int i;
			for (i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")   //Group Node
				{
					if (tvNode == null && nodeCol[i].Text == "NewDevices")
						return i;
					if (StringCompare(strGrpName, nodeCol[i].Text) == -1)
						return i;
				}
			return i;
		}
		#endregion Sorting Methods

		#region Insert Items
		/// <summary>
		/// Insert a Group
		/// </summary>
		public TreeNode InsertGroup(string strGrpName, TreeNode tnSelNode)
		{
			// Image index 0 and the "0::::" Tag mark the node as a group for every type check in
			// this class.
			TreeNode tn = new TreeNode(strGrpName, 0, 0);
			tn.Tag = "0::::";
			if (tnSelNode == null)
				this.Nodes.Insert(GetGroupIndex(strGrpName, tnSelNode), tn);
			else
				tnSelNode.Nodes.Insert(GetGroupIndex(strGrpName, tnSelNode), tn);
			return tn;
		}

		/// <summary>
		/// Insert a Device Node at a Specified Path
		/// </summary>
		public TreeNode InsertDevice(string strIP, TreeNode trNode)
		{
			// Creates a plain device of type 1 with empty host and model fields, placed in IP
			// order among trNode's children.
			TreeNode tn = new TreeNode(strIP, 1, 1);
			tn.Tag = "1:" + strIP + ":::";
			int index = GetIPIndex(strIP, trNode, false);
			Debug.WriteLine("Node Index " + index.ToString());
			trNode.Nodes.Insert(index, tn);
			return tn;
		}

		/// <summary>
		/// Insert a Device Node at a Specified Path
		/// </summary>
		public TreeNode InsertDevice(string strIP, string strPath)
		{
			// Any missing groups on strPath are created first, so the device always has a parent.
			TreeNode tnParent = GetParentGroupNode(strPath);
			TreeNode tn = new TreeNode(strIP, 1, 1);
			tn.Tag = "1:" + strIP + ":::";
			tnParent.Nodes.Insert(GetIPIndex(strIP, tnParent, false), tn);
			return tn;
		}

		/// <summary>
		/// Maps the product codes it knows to model strings. An unknown code gives an empty model,
		/// which still fits into the Tag format.
		/// </summary>
		private string GetDeviceModel(uint productCode)
		{
			switch (productCode)
			{
				case 0x01010100: 
					return "SG101";
				case 0x01020100: 
					return "SG101R";
				case 0x01020200: 
					return "SG108R";
				case 0x01020300: 
					return "SG108T";
				case 0x01030100: 
					return "SG9000-S";
				case 0x01030200: 
					return "SG9000-M";
				case 0x02010100: 
					return "XP586";
				default: 
					return "";
			}
		}
		/// <summary>
		/// Insert a Device Node at a Specified Path, using the hostname instead of the ip address
		/// </summary>
		public TreeNode InsertDeviceAndName(string strIP, string strPath, string strHostName, uint productCode, Color clr)
		{
			// The product code chooses the device type and image (2, 3 or 4). The position comes
			// from the IP, and the visible text is set by SetNodeText after insertion, so it
			// follows the current style.
			TreeNode tnParent = GetParentGroupNode(strPath);
			TreeNode tn;
			string strModel = GetDeviceModel(productCode);
			if (productCode == 0x02010100)
			{
				tn = new TreeNode(strIP, 2, 2);
				tn.Tag = string.Format("2:{0}:{1}:{2}:", strIP, strHostName, strModel);
			}
			else if (productCode == 0x01030100)
			{
				tn = new TreeNode(strIP, 3, 3);
				tn.Tag = string.Format("3:{0}:{1}:{2}:", strIP, strHostName, strModel);
			}
			else
			{
				tn = new TreeNode(strIP, 4, 4);
				tn.Tag = string.Format("4:{0}:{1}:{2}:", strIP, strHostName, strModel);
			}
			tnParent.Nodes.Insert(GetIPIndex(strIP, tnParent, false), tn);
			SetNodeText(tn, strIP, strHostName, strModel);
			tn.ForeColor = clr;
			return tn;
		}

		/// <summary>
		/// Insert a Link Device
		/// </summary>
		public TreeNode InsertLinkDevice(string strIP, TreeNode trNode)
		{
			// Link nodes use type 7 and image 7, and are sorted by IP alongside ordinary devices.
			TreeNode tn = new TreeNode(strIP, 7, 7);
			tn.Tag = "7:" + strIP + ":::";
			trNode.Nodes.Insert(GetIPIndex(strIP, trNode, false), tn);
			return tn;
		}
		#endregion Insert Items

		#region Remove Items
		/// <summary>
		/// Remove Items from  a node
		/// </summary>
		public void RemoveDevice(TreeNode tnNode, string strIP)
		{
			// Removes every non-group node with a matching IP, links included, from all nested
			// groups. After a removal, i and count are both decreased, so the next sibling, which
			// has moved into slot i, is not skipped.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")
					RemoveDevice(nodeCol[i], strIP);
				else
				{
					string[] items = nodeCol[i].Tag.ToString().Split(':');
					if (items[1] == strIP)
					{
						nodeCol[i].Remove();
						i--;
						count--;
					}
				}		
		}

		/// <summary>
		/// Remove a group and all its devices
		/// </summary>
		public void RemoveGroup(TreeNode tnNode, ref ArrayList arRemDev)
		{
			// The increment step leaves i unchanged, so each pass handles the first remaining
			// child, and the loop ends once removals empty the collection. A device child is
			// removed through RemoveDevice(null, ...), which also deletes every other node with
			// that IP anywhere in the tree, and its IP is added to arRemDev. Link children are
			// removed directly.
			int	count = tnNode.Nodes.Count;
			TreeNodeCollection nodeCol = tnNode.Nodes;
			for (int i = 0; i < nodeCol.Count; i--, i++)
			{
				int tag = int.Parse(nodeCol[i].Tag.ToString().Substring(0, 1));
				if (tag == 0)
					RemoveGroup(nodeCol[i], ref arRemDev);
				else if (tag >= 1 && tag <= 6)
				{
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					RemoveDevice(null, strTag[1]);
					arRemDev.Add(strTag[1]);
				}
				else
					nodeCol[i].Remove();
			}
			// The group node is removed only after its children have been cleared.
			tnNode.Remove();
		}
		#endregion Remove Items

		#region Check Exists and add
		public void CheckAndAddDevice(string strIP, string strNewPath)
		{
			// Moves a device to strNewPath, or adds it there if it is absent. Any exception is
			// shown in a message box instead of being thrown to the caller.
			try
			{
				//Search this destination path for a node with the said ip address
				TreeNode tnSelected = GetIPNode(strIP, null);
				//If a node with the requested ip does not exist then add it.
				if (tnSelected == null)
				{
					Debug.WriteLine(strNewPath);
					InsertDevice(strIP, strNewPath);
					return;
				}
				//Get the path to the selected node 
				string strNodePath = tnSelected.FullPath.Substring(0, tnSelected.FullPath.LastIndexOf('\\'));
				//If the requested node & the selected node is the same - nothing to do - return
				if (strNodePath == strNewPath)
					return;

				//Insert a new node at the requested path
				TreeNode tnInsert = InsertDevice(strIP, strNewPath);
				// The new node takes the old node's Tag and image, so type, host name and model
				// survive the move before the old node is removed.
				string[] strTag = tnSelected.Tag.ToString().Split(':');
				SetNodeText(tnSelected, strIP, strTag[2], strTag[3]);
				tnInsert.SelectedImageIndex = tnInsert.ImageIndex = int.Parse(tnSelected.Tag.ToString().Substring(0, 1));
				tnInsert.Tag = tnSelected.Tag;
				tnSelected.Remove();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}
		#endregion Check Exists and add

		#region Set Items
		/// <summary>
		/// Sets the Host name for device node or a list of nodes 
		/// </summary>
		public void SetHostNameAndImage(TreeNode tnNode, string strIP, string strName, uint productCode, Color clr)
		{
			// Updates every non-group node with the given IP anywhere below tnNode. The type (2, 3
			// or 4) comes from the product code, as in InsertDeviceAndName, and link nodes get
			// that type plus 6.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i] != null && nodeCol[i].Tag.ToString().Substring(0, 1) == "0")//Group Node
					SetHostNameAndImage(nodeCol[i], strIP, strName, productCode, clr);
				else
				{
					int nType;
					string strModel = GetDeviceModel(productCode);
					if (productCode == 0x02010100)
						nType = 2;
					else if (productCode == 0x01030100)
						nType = 3;
					else
						nType = 4;
						
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					if (strTag[1] == strIP)
					{
						int itemType = int.Parse(strTag[0]);
						if (itemType <= 6)
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}:", nType, strIP, strName, strModel);
							nodeCol[i].ImageIndex = nodeCol[i].SelectedImageIndex = nType;
							nodeCol[i].ForeColor = clr;
						}
						else
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}", nType + 6, strIP, strName, strModel);
							nodeCol[i].ImageIndex = nodeCol[i].SelectedImageIndex = nType + 6;
							nodeCol[i].ForeColor = clr;
						}
						SetNodeText(nodeCol[i], strIP, strName, strModel);
					}
				}
		}

		/// <summary>
		/// Sets the Host name for device node or a list of nodes 
		/// </summary>
		public void SetHostName(TreeNode tnNode, string strIP, string strName, string strModel)
		{
			// An empty strModel keeps the model already in the Tag, and the type field is kept
			// unchanged. The node text is refreshed under the current style.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")//Group Node
					SetHostName(nodeCol[i], strIP, strName, strModel);
				else
				{
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					if (strTag[1] == strIP)
						if (strModel == "")
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}:", strTag[0], strIP, strName, strTag[3]);
							SetNodeText(nodeCol[i], strIP, strName, strTag[3]);
						}
						else
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}:", strTag[0], strIP, strName, strModel);
							SetNodeText(nodeCol[i], strIP, strName, strModel);
						}
				}
		}

		/// <summary>
		/// Change the image for a device node or a list of nodes
		/// </summary>
		public void SetImage(TreeNode tnNode, string strIP, int nImage, Color clr)
		{
			// nImage is written as the new type and image. Link nodes (type above 6) get nImage +
			// 6, so they stay in the link range.
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")//Group Node
					SetImage(nodeCol[i], strIP, nImage, clr);
				else
				{
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					if (strTag[1] == strIP)
					{
						int itemType = int.Parse(strTag[0]);
						if (itemType <= 6)
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}:", nImage, strIP, strTag[2], strTag[3]);
							nodeCol[i].ImageIndex = nodeCol[i].SelectedImageIndex = nImage;
							nodeCol[i].ForeColor = clr;
						}
						else
						{
							nodeCol[i].Tag = string.Format("{0}:{1}:{2}:{3}:", nImage + 6, strIP, strTag[2], strTag[3]);
							nodeCol[i].ImageIndex = nodeCol[i].SelectedImageIndex = nImage + 6;
							nodeCol[i].ForeColor = clr;
						}
					}
				}
		}

		/// <summary>
		/// Setting a different style relabels every device node in the tree at once, starting from
		/// the roots. Setting the same style does nothing.
		/// </summary>
		public void SetStyle(int style)
		{
			if (nStyle == style)
				return;
			nStyle = style;
			ChangeStyle(null);
		}

		public int GetStyle()
		{
			return nStyle;
		}

		private void SetNodeText(TreeNode tnNode, string strIP, string strName, string strModel)
		{
			if (nStyle == 0)
				tnNode.Text = strIP;
			else if (nStyle == 1)
				if (strName == "")
					tnNode.Text = strIP;
				else
					tnNode.Text = strName;
			else 
				if (strName == "")
				tnNode.Text = strIP;
			else
				tnNode.Text = strIP + " (" + strName + ")";
		}

		/// <summary>
		/// Relabels each device from the IP, host and model fields of its Tag, so the Tag must
		/// contain at least four colon-separated fields.
		/// </summary>
		private void ChangeStyle(TreeNode tnNode)
		{
			int	count;
			TreeNodeCollection nodeCol;
			if (tnNode == null)
			{
				count = this.Nodes.Count;
				nodeCol = this.Nodes;
			}
			else
			{
				count = tnNode.Nodes.Count;
				nodeCol = tnNode.Nodes;
			}
			for (int i = 0; i < count; i++)
				if (nodeCol[i].Tag.ToString().Substring(0, 1) == "0")//Group Node
					ChangeStyle(nodeCol[i]);
				else
				{
					string[] strTag = nodeCol[i].Tag.ToString().Split(':');
					SetNodeText(nodeCol[i], strTag[1], strTag[2], strTag[3]);
				}
		}
		#endregion Set Items

		#region Events
		private void DragDropTreeView_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag over the control is offered as a move, whatever the data is.
			e.Effect = DragDropEffects.Move ;
		}

		private void DragDropTreeView_DragOver(object sender, DragEventArgs e)
		{
			TreeView tv = sender as TreeView;
			Point mousePos = tv.PointToClient(new Point(e.X, e.Y));
			// h is the distance from the cursor to the bottom edge. For example, with a height of
			// 200 and a cursor y of 150, h is 50, which means the lower half, so the next visible
			// node is scrolled into view. In the upper half the previous node is scrolled into
			// view instead.
			int h = tv.Height - mousePos.Y;
			if ( h < tv.Height / 2 && h > 0)
			{
				TreeNode dragOver = tv.GetNodeAt(mousePos.X, mousePos.Y);
				if (dragOver != null && dragOver.NextVisibleNode != null)
					dragOver.NextVisibleNode.EnsureVisible();
			}

			if (h > tv.Height / 2 && h < tv.Height)
			{
				TreeNode dragOver = tv.GetNodeAt(mousePos.X, mousePos.Y);
				if (dragOver != null && dragOver.PrevVisibleNode != null)
					dragOver.PrevVisibleNode.EnsureVisible();
			}
		}

		private void DragDropTreeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The dragged TreeNode itself is the drag data, offered for a move only.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}
		#endregion Events
	}
}
