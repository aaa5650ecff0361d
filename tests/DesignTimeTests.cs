/*
 * Drives the control's design-time support through real Windows Forms. EditTabs puts an
 * UltraWebTab in a PropertyGrid, opens the Tabs property's modal editor, and a timer finds the
 * editor form once it shows and runs the test's clicks on its private buttons, menu items and
 * list. The remaining tests check the Tag converter, the text the grid shows for a property, and
 * the preset preview images read from resources.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebTab;
using Xunit;

namespace Tests
{
	/// <summary>The design-time editing, in Windows Forms under Xvfb.</summary>
	public class DesignTimeTests
	{
		static UltraWebTab TwoTabs()
		{
			UltraWebTab tab = TabFactory.Create();
			tab.Tabs.Add(new Tab("A"));
			tab.Tabs.Add(new Tab("B"));
			return tab;
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// Depth-first search that returns the first item with the label that has a property
		/// descriptor; rows without a descriptor, such as category headings, are passed over.
		/// </summary>
		static GridItem Find(GridItem item, string label)
		{
			if (item.Label == label && item.PropertyDescriptor != null)
				return item;
			foreach (GridItem child in item.GridItems)
			{
				GridItem found = Find(child, label);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Opens the Tabs property's editor from a PropertyGrid showing the control and
		/// runs work on the editor form once it is shown.</summary>
		static void EditTabs(UltraWebTab tab, Action<TabsEditorForm> work)
		{
			using (Form host = new Form())
			{
				PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
				host.Controls.Add(grid);
				host.Show();
				grid.SelectedObject = tab;
				// SelectedGridItem can be a nested row, so the walk climbs to the root and the
				// search then covers the whole tree.
				GridItem root = grid.SelectedGridItem;
				while (root.Parent != null)
					root = root.Parent;
				GridItem item = Find(root, "Tabs");
				// The grid's own row serves as both the descriptor context and the service
				// provider handed to the editor.
				ITypeDescriptorContext context = (ITypeDescriptorContext)item;
				UITypeEditor editor = (UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
				Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(context));
				Exception failure = null;
				// EditValue shows the editor modally and does not return until it closes, so the
				// work has to run from a Windows Forms timer, whose Tick comes through that
				// dialog's message loop on the same thread. It polls every 200 ms until a visible
				// TabsEditorForm exists. The work must close the form itself, through OK or
				// Cancel.
				Timer timer = new Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					TabsEditorForm form = null;
					foreach (Form open in Application.OpenForms)
						if (open is TabsEditorForm && open.Visible)
							form = (TabsEditorForm)open;
					if (form == null)
						return;
					// Stopped before the work runs, so the work runs only once even if it takes
					// longer than the interval.
					timer.Stop();
					try { work(form); }
					catch (Exception x) { failure = x; form.Close(); }
				};
				timer.Start();
				editor.EditValue(context, (IServiceProvider)item, item.Value);
				timer.Dispose();
				if (failure != null)
					throw failure;
			}
		}

		/// <summary>
		/// A separator is written as "|", and every item is followed by a comma, so A, a separator
		/// and B give "A,|,B,".
		/// </summary>
		static string Texts(UltraWebTab tab)
		{
			string s = "";
			foreach (TabItem item in tab.Tabs)
				s += (item is Tab ? item.Text : "|") + ",";
			return s;
		}

		[Fact]
		public void EditorAddsMovesRemovesAndOkUpdatesTheControl()
		{
			UltraWebTab tab = TwoTabs();
			EditTabs(tab, form =>
			{
				ListBox list = Field<ListBox>(form, "lbTabItems");
				Assert.Equal(2, list.Items.Count);
				Field<MenuItem>(form, "mnuAddTab").PerformClick();
				Field<MenuItem>(form, "mnuAddTabSeparator").PerformClick();
				Field<Button>(form, "cmdMoveUp").PerformClick();
				list.SelectedIndex = 0;
				Field<Button>(form, "cmdRemoveTab").PerformClick();
				Field<Button>(form, "cmdOK").PerformClick();
			});
			// Traced: A,B; the added tab gives A,B,New Tab; the separator gives A,B,New Tab,|;
			// moving it up gives A,B,|,New Tab; removing the first gives B,|,New Tab.
			Assert.Equal("B,|,New Tab,", Texts(tab));
		}

		[Fact]
		public void EditorCancelPutsTheTabsBack()
		{
			UltraWebTab tab = TwoTabs();
			EditTabs(tab, form =>
			{
				Field<MenuItem>(form, "mnuAddTab").PerformClick();
				Field<ListBox>(form, "lbTabItems").SelectedIndex = 0;
				Field<Button>(form, "cmdRemoveTab").PerformClick();
				// The editor changes the control's collection while it is open, and Cancel must
				// restore the original A,B.
				Assert.Equal("B,New Tab,", Texts(tab));
				Field<Button>(form, "cmdCancel").PerformClick();
			});
			Assert.Equal("A,B,", Texts(tab));
		}

		[Fact]
		public void TagConverterRoundTripsATypedString()
		{
			TypeConverter converter = TypeDescriptor.GetProperties(typeof(Tab))["Tag"].Converter;
			object tag = converter.ConvertFrom("typed");
			Assert.Equal("typed", converter.ConvertTo(tag, typeof(string)));
			Assert.Equal("5", converter.ConvertToString(5));
			Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));
			// Invoking the instance descriptor rebuilds the value from its constructor call, and
			// that result must equal the original string.
			Assert.Equal("typed", ((InstanceDescriptor)converter.ConvertTo(tag, typeof(InstanceDescriptor))).Invoke());
		}

		[Fact]
		public void GridShowsCategoriesAndDescriptionsFromStrings()
		{
			PropertyDescriptor tabs = TypeDescriptor.GetProperties(typeof(UltraWebTab))["Tabs"];
			Assert.Equal("Data", tabs.Category);
			Assert.Equal("The tabs and separators of the control.", tabs.Description);
		}

		[Fact]
		public void PresetsImageListReadsItsPreviews()
		{
			ImageList images = new ImageList { ColorDepth = ColorDepth.Depth8Bit, ImageSize = new System.Drawing.Size(185, 85) };
			images.ImageStream = (ImageListStreamer)new ResourceManager(typeof(StylePresets)).GetObject("imageList1.ImageStream");
			// The resource stream must hold nine previews, the last one 185 by 85 pixels.
			Assert.Equal(9, images.Images.Count);
			Assert.Equal(new System.Drawing.Size(185, 85), images.Images[8].Size);
		}
	}
}
