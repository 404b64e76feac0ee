/*
 * Hosts a calendar whose appointments each draw an embedded tree, and turns mouse events on those
 * drawings into tree edits. A left click on a node's expand button toggles the node. A left click
 * on its label starts a drag, which DragOver and DragDrop use to move the node into another
 * appointment's tree. A right click stores the node and its appointment in fields that the
 * context-menu handlers read later. Each edit ends with a calendar Invalidate, because the trees
 * appear as images painted by the calendar. An HTML strip above the calendar turns help: links
 * into help-file lookups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace MindFusion.Scheduling.WinForms.Samples.CS.AdvancedViewers
{
	public class MainForm : System.Windows.Forms.Form
	{
		private string _appPath;
		/// <summary>
		/// Node and appointment under the last right click; set in calendar_ItemClick and read by
		/// the Insert and Delete menu handlers, which expect a right click to have come first.
		/// </summary>
		private TreeNode _contextNode;
		private TreeAppointment _contextItem;
		private IContainer components;
		private Panel _pnlInfo;
		private Panel _pnlMain;
		private Panel _pnlSeparator;
		private WebBrowser _lbInfo;
		private StatusStrip _statusBar;
		private MenuStrip _mainMenu;
		private ToolStripMenuItem _menuFile;
		private ToolStripMenuItem _menuExit;
		private ToolStripMenuItem _menuHelp;
		private ToolStripMenuItem _menuAbout;
		private Calendar _calendar;
		private ContextMenuStrip _contextMenu;
		private ToolStripMenuItem _menuInsertNode;
		private ToolStripMenuItem _menuDeleteNode;



		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_appPath = Path.GetDirectoryName(Application.ExecutablePath);
			_lbInfo.DocumentText = Properties.Resources.Info;
			// DocumentText loads asynchronously, so the click hook and body styling wait for
			// DocumentCompleted.
			_lbInfo.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
			_calendar.InteractiveItemType = typeof(TreeAppointment);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._pnlInfo = new System.Windows.Forms.Panel();
            this._lbInfo = new System.Windows.Forms.WebBrowser();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._statusBar = new System.Windows.Forms.StatusStrip();
            this._pnlSeparator = new System.Windows.Forms.Panel();
            this._mainMenu = new System.Windows.Forms.MenuStrip();
            this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this._menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this._calendar = new MindFusion.Scheduling.WinForms.Calendar();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuInsertNode = new System.Windows.Forms.ToolStripMenuItem();
            this._menuDeleteNode = new System.Windows.Forms.ToolStripMenuItem();
            this._pnlInfo.SuspendLayout();
            this._pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).BeginInit();
            this._mainMenu.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // _pnlInfo
            //
            this._pnlInfo.BackColor = System.Drawing.Color.Goldenrod;
            this._pnlInfo.Controls.Add(this._lbInfo);
            this._pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlInfo.Location = new System.Drawing.Point(0, 24);
            this._pnlInfo.Name = "_pnlInfo";
            this._pnlInfo.Padding = new System.Windows.Forms.Padding(1);
            this._pnlInfo.Size = new System.Drawing.Size(632, 64);
            this._pnlInfo.TabIndex = 2;
            //
            // _lbInfo
            //
            this._lbInfo.AllowNavigation = false;
            this._lbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lbInfo.IsWebBrowserContextMenuEnabled = false;
            this._lbInfo.Location = new System.Drawing.Point(1, 1);
            this._lbInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this._lbInfo.Name = "_lbInfo";
            this._lbInfo.ScriptErrorsSuppressed = true;
            this._lbInfo.Size = new System.Drawing.Size(630, 62);
            this._lbInfo.TabIndex = 1;
            //
            // _pnlMain
            //
            this._pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._pnlMain.Controls.Add(this._calendar);
            this._pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlMain.Location = new System.Drawing.Point(0, 156);
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Size = new System.Drawing.Size(632, 535);
            this._pnlMain.TabIndex = 7;
            //
            // _statusBar
            //
            this._statusBar.Location = new System.Drawing.Point(0, 691);
            this._statusBar.Name = "_statusBar";
            this._statusBar.Size = new System.Drawing.Size(632, 22);
            this._statusBar.TabIndex = 11;
            //
            // _pnlSeparator
            //
            this._pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlSeparator.Location = new System.Drawing.Point(0, 152);
            this._pnlSeparator.Name = "_pnlSeparator";
            this._pnlSeparator.Size = new System.Drawing.Size(632, 4);
            this._pnlSeparator.TabIndex = 8;
            //
            // _mainMenu
            //
            this._mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile,
            this._menuHelp});
            this._mainMenu.Location = new System.Drawing.Point(0, 0);
            this._mainMenu.Name = "mainMenu";
            this._mainMenu.Size = new System.Drawing.Size(632, 24);
            this._mainMenu.TabIndex = 14;
            //
            // _menuFile
            //
            this._menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuExit});
            this._menuFile.Name = "_menuFile";
            this._menuFile.Size = new System.Drawing.Size(37, 20);
            this._menuFile.Text = "&File";
            //
            // _menuExit
            //
            this._menuExit.Name = "_menuExit";
            this._menuExit.Size = new System.Drawing.Size(92, 22);
            this._menuExit.Text = "E&xit";
            this._menuExit.Click += new System.EventHandler(this.OnExit);
            //
            // _menuHelp
            //
            this._menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuAbout});
            this._menuHelp.Name = "_menuHelp";
            this._menuHelp.Size = new System.Drawing.Size(44, 20);
            this._menuHelp.Text = "&Help";
            //
            // _menuAbout
            //
            this._menuAbout.Name = "_menuAbout";
            this._menuAbout.Size = new System.Drawing.Size(116, 22);
            this._menuAbout.Text = "&About...";
            this._menuAbout.Click += new System.EventHandler(this.OnAbout);
            //
            // _calendar
            //
            this._calendar.AllowDrop = true;
            this._calendar.AllowInplaceEdit = false;
            this._calendar.CurrentTime = new System.DateTime(2008, 2, 29, 14, 27, 30, 710);
            this._calendar.Date = new System.DateTime(2006, 11, 6, 0, 0, 0, 0);
            this._calendar.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("_calendar.DateTimeFormat")));
            this._calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._calendar.EndDate = new System.DateTime(2006, 12, 6, 0, 0, 0, 0);
            this._calendar.ItemSettings.Size = 64;
            this._calendar.Location = new System.Drawing.Point(0, 0);
            this._calendar.Name = "_calendar";
            this._calendar.Size = new System.Drawing.Size(628, 531);
            this._calendar.TabIndex = 0;
            this._calendar.Theme = MindFusion.Scheduling.WinForms.ThemeType.Earth;
            this._calendar.DragDrop += new System.Windows.Forms.DragEventHandler(this._calendar_DragDrop);
            this._calendar.ItemClick += new System.EventHandler<MindFusion.Scheduling.WinForms.ItemMouseEventArgs>(this.calendar_ItemClick);
            this._calendar.DragOver += new System.Windows.Forms.DragEventHandler(this._calendar_DragOver);
            //
            // _contextMenu
            //
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuInsertNode,
            this._menuDeleteNode});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.Size = new System.Drawing.Size(149, 48);
            //
            // _menuInsertNode
            //
            this._menuInsertNode.Name = "_menuInsertNode";
            this._menuInsertNode.Size = new System.Drawing.Size(148, 22);
            this._menuInsertNode.Text = "&Insert Node...";
            this._menuInsertNode.Click += new System.EventHandler(this._menuInsertNode_Click);
            //
            // _menuDeleteNode
            //
            this._menuDeleteNode.Name = "_menuDeleteNode";
            this._menuDeleteNode.Size = new System.Drawing.Size(148, 22);
            this._menuDeleteNode.Text = "&Delete Node...";
            this._menuDeleteNode.Click += new System.EventHandler(this._menuDeleteNode_Click);
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(632, 713);
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlSeparator);
            this.Controls.Add(this._pnlInfo);
            this.Controls.Add(this._mainMenu);
            this.Controls.Add(this._statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "MindFusion.Scheduling Sample: Advanced Viewers";
            this._pnlInfo.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._calendar)).EndInit();
            this._mainMenu.ResumeLayout(false);
            this._mainMenu.PerformLayout();
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (_lbInfo.Document != null)
			{
				_lbInfo.Document.Click +=new HtmlElementEventHandler(Document_Click);
				_lbInfo.Document.Body.Style = "font-family: Verdana, Arial, Helvetica, sans-serif; " +
					"font-size: 7.5pt; margin: 2pt; padding: 0pt; background-color: #ffffee; cursor: default;";
			}
		}

		private void Document_Click(object sender, HtmlElementEventArgs e) 
		{
			// True lets the browser handle the click as usual; it becomes false below when a help
			// topic is opened, which cancels the link's own navigation.
			e.ReturnValue = true;
			HtmlElement element = _lbInfo.Document.GetElementFromPoint(e.ClientMousePosition);
			if (element == null)
				return;

			if (element.TagName.ToLower() == "a")
			{
				// The href is lowercased, so the prefix check ignores case and the topic passed on
				// is lowercase too; for example HELP:Intro yields the topic intro.
				string href = element.GetAttribute("href").ToLower();
				if (href.StartsWith("help:"))
				{
					string topic = href.Substring(5);
					// The help path is searched again on every click rather than cached.
					string path = ResolveHelpPath(_appPath);
					if (File.Exists(path))
					{
						Help.ShowHelp(this, path, HelpNavigator.Topic, topic);
						e.ReturnValue = false;
					}
				}
			}
		}

		/// <summary>
		/// Searches for the help file in the specified directory and its parent directories
		/// and returns the full path to the file if found.
		/// </summary>
		/// <param name="baseDir">The directory to start the search from.</param>
		private static string ResolveHelpPath(string baseDir)
		{
			string[] names = { "MindFusion.Scheduling.chm", "MindFusion WinForms.chm" };
			DirectoryInfo dir = new DirectoryInfo(baseDir);
			int iName = 0;

			// Tries every name in one directory before moving to the parent: from a/b it checks
			// a/b/first, a/b/second, then a/first, a/second, and so on until Parent is null at the
			// root.
			while (dir != null)
			{
				string path = Path.Combine(dir.FullName, names[iName]);
				if (File.Exists(path))
					return path;

				iName++;
				if (iName == names.Length)
				{
					iName = 0;
					dir = dir.Parent;
				}
			}
			return string.Empty;
		}

		private void OnAbout(object sender, System.EventArgs e)
		{
			// Looks up the About form by name in the assembly that defines Calendar; the menu does
			// nothing if that type is absent.
			Assembly assembly = Assembly.GetAssembly(typeof(Calendar));
			if (assembly == null)
				return;

			Type formType = assembly.GetType("MindFusion.Scheduling.WinForms.AboutForm");
			if (formType == null)
				return;

			Form aboutForm = (Form)Activator.CreateInstance(formType);
			aboutForm.ShowDialog(this);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			aboutForm.Dispose();
		}

		#region Events

		private void OnExit(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void calendar_ItemClick(object sender, ItemMouseEventArgs e)
		{
			TreeAppointment item = e.Item as TreeAppointment;
			TreeViewEx tree = item.View;
			// TVM_HITTEST fills flags and hItem for the point. e.X and e.Y are used unchanged as
			// tree coordinates here, whereas DragDrop first subtracts the item bounds.
			Win32.LPTVHITTESTINFO hti = new Win32.LPTVHITTESTINFO();
			hti.pt.x = e.X;
			hti.pt.y = e.Y;

			Win32.SendMessage(tree.Handle, Win32.TVM_HITTEST, 0, ref hti);
			if (hti.hItem != IntPtr.Zero)
			{
				if (e.Button == MouseButtons.Left)
				{
					// The expand-button test comes before the label test, so a click on the button
					// never starts a drag.
					if ((hti.flags & Win32.TVHT_ONITEMBUTTON) > 0)
					{
						_calendar.ResetDrag();

						TreeNode node = tree.NodeFromHandle(hti.hItem);
						if (node.IsExpanded)
							node.Collapse();
						else
							node.Expand();
						// The tree is seen as an image that TreeViewer renders, so a change shows
						// only after the calendar repaints.
						_calendar.Invalidate();
					}
					else
					if ((hti.flags & Win32.TVHT_ONITEMLABEL) > 0)
					{
						_calendar.ResetDrag();

						TreeNode node = tree.NodeFromHandle(hti.hItem);
						tree.SelectedNode = node;
						_calendar.Invalidate();
						// Blocks until the drop ends; the data object carries the source item and
						// node to DragOver and DragDrop.
						DoDragDrop(new TreeDragData(item, node), DragDropEffects.Move);
					}
				}
				else 
				if (e.Button == MouseButtons.Right)
				{
					TreeNode node = tree.NodeFromHandle(hti.hItem);
					tree.SelectedNode = node;
					_calendar.Invalidate();

					_contextNode = node;
					_contextItem = item;
					// Cursor.Position is in screen coordinates, so it is converted to the
					// calendar's client space for Show.
					_contextMenu.Show(_calendar, _calendar.PointToClient(Cursor.Position));
				}
			}
		}

		/// <summary>
		/// Allows Move only over an item, with TreeDragData present, and with a target item that
		/// differs from the source; a drop inside the same appointment is refused.
		/// </summary>
		private void _calendar_DragOver(object sender, DragEventArgs e)
		{
			// Get bounds of item under mouse cursor
			Point mouse = _calendar.PointToClient(new Point(e.X, e.Y));
			Item item = _calendar.GetItemAt(mouse);
			if (item == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// Check drag data
			if (!e.Data.GetDataPresent(typeof(TreeDragData)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			TreeDragData dragData = e.Data.GetData(typeof(TreeDragData)) as TreeDragData;
			if (dragData.Item == item)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			e.Effect = DragDropEffects.Move;
		}

		private void _calendar_DragDrop(object sender, DragEventArgs e)
		{
			// Get bounds of item under mouse cursor
			Point mouse = _calendar.PointToClient(new Point(e.X, e.Y));
			// Repeats DragOver's checks, and the target must also be a TreeAppointment.
			TreeAppointment item = _calendar.GetItemAt(mouse) as TreeAppointment;
			if (item == null)
				return;

			// Check drag data
			if (!e.Data.GetDataPresent(typeof(TreeDragData)))
				return;
			TreeDragData dragData = e.Data.GetData(typeof(TreeDragData)) as TreeDragData;
			if (dragData.Item == item)
				return;

			TreeAppointment sourceItem = dragData.Item;
			TreeNode node = dragData.Node;
			// A TreeNode can belong to one collection at a time, so it is detached from its
			// parent, or from the source tree's root level, before it is added again.
			if (node.Parent != null)
				node.Parent.Nodes.Remove(node);
			else
				sourceItem.View.Nodes.Remove(node);

			Rectangle itemBounds = _calendar.GetItemBounds(item);
			Win32.LPTVHITTESTINFO hti = new Win32.LPTVHITTESTINFO();
			// Converts calendar coordinates into the target tree's coordinates: a mouse at (150,
			// 90) over an item at (100, 60) tests the tree at (50, 30).
			hti.pt.x = mouse.X - itemBounds.X;
			hti.pt.y = mouse.Y - itemBounds.Y;
			Win32.SendMessage(item.View.Handle, Win32.TVM_HITTEST, 0, ref hti);
			if (hti.hItem != IntPtr.Zero)
			{
				TreeNode target = item.View.NodeFromHandle(hti.hItem);
				// When dropped on a node, the moved node becomes that node's last child; when
				// dropped elsewhere, it joins the root level.
				target.Nodes.Add(node);
			}
			else
			{
				item.View.Nodes.Add(node);
			}
			// The next TreeViewer.Draw sets Width back to the item bounds.
			item.View.Width--;
			_calendar.Invalidate();
		}
		
		#endregion

		private void _menuInsertNode_Click(object sender, System.EventArgs e)
		{
			InsertNodeForm form = new InsertNodeForm();
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// Adds the text as the last child of the right-clicked node; Cancel leaves the
				// tree unchanged.
				_contextNode.Nodes.Add(form.NodeText);
				_calendar.Invalidate();
			}
			form.Dispose();
		}

		private void _menuDeleteNode_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "Are you sure you want to delete the selected node?", "Confirm Delete",
				MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				// Uses the same detach rule as DragDrop: root-level nodes are removed from the
				// appointment's own tree.
				if (_contextNode.Parent != null)
					_contextNode.Parent.Nodes.Remove(_contextNode);
				else
					_contextItem.View.Nodes.Remove(_contextNode);
				_calendar.Invalidate();
			}
		}
	}
}
