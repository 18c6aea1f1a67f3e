/*
 * Tests MibViewer without any SNMP traffic. Loading a MIB fills the tree, selecting a node fills
 * the details grid, and Find and Resolve select nodes by partial name or OID. Register refuses
 * license keys and keeps the licensed tabs disabled. Printing splits the result lines into pages.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MibReader.Tests
{
    public class ViewerTests
    {
        private static MibViewer Loaded()
        {
            // The static MIB folder must be set before loading, because VIEWER-TEST-MIB's import
            // is looked up there.
            Settings.strMibFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mibs", "ops"); // TEST-B-MIB's folder
            MibViewer viewer = new MibViewer();
            Assert.NotEqual(IntPtr.Zero, viewer.MibTree.Handle); // the tree raises AfterSelect only with its window
            Assert.True(viewer.LoadMib(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mibs", "VIEWER-TEST-MIB.mib")));
            return viewer;
        }

        /// <summary>
        /// Returns the value column of the first grid row whose name column matches, or null when
        /// no row does.
        /// </summary>
        private static string Detail(MibViewer viewer, string name)
        {
            foreach (DataGridViewRow row in viewer.DetailsGrid.Rows)
            {
                if ((string)row.Cells[0].Value == name)
                {
                    return (string)row.Cells[1].Value;
                }
            }
            return null;
        }

        [Fact]
        public void LoadedModuleFillsTheTree()
        {
            TreeNode module = Loaded().MibTree.Nodes["VIEWER-TEST-MIB"];
            // Tree nodes show the label followed by the sub-identifier in parentheses.
            Assert.Equal("viewerTest(99991)", module.Nodes[0].Text);
            Assert.Equal("viewerObjects(1)", module.Nodes[0].Nodes[0].Text);
            Assert.Equal("ViewerState", module.Nodes[2].Nodes[0].Text);
        }

        [Fact]
        public void SelectedNodeFillsTheDetails()
        {
            MibViewer viewer = Loaded();
            // The lower-case search still finds viewerState, so Find ignores case. Selecting the
            // node also fills the OID box and the grid.
            Assert.True(viewer.Find("viewerstate"));
            Assert.Equal("1.3.6.1.4.1.99991.1.2", viewer.OidTextBox.Text);
            Assert.Equal("ViewerState (INTEGER) { up(1), down(2) }", Detail(viewer, "Syntax"));
            Assert.Equal("read-only", Detail(viewer, "Access"));
            Assert.Equal("steps", Detail(viewer, "Units"));
            // The last grid row is the Value row, where a value for Set is typed.
            Assert.Equal("Value", viewer.DetailsGrid.Rows[viewer.DetailsGrid.Rows.Count - 1].Cells[0].Value);
        }

        [Fact]
        public void FindAndResolveSelectTheNode()
        {
            MibViewer viewer = Loaded();
            // A partial name is enough, and the first match becomes CurrentNode.
            Assert.True(viewer.Find("Name"));
            Assert.Equal("viewerName", viewer.CurrentNode.label);
            Assert.False(viewer.Find("nothing"));
            // A numeric OID with an instance suffix gives back name.suffix and selects the base
            // node.
            Assert.Equal("viewerState.3", viewer.Resolve("1.3.6.1.4.1.99991.1.2.3"));
            Assert.Equal("viewerState", viewer.CurrentNode.label);
            Assert.Equal("1.3.6.1.4.1.99991.1.1", viewer.Resolve("viewerName"));
            Assert.Equal("viewerName", viewer.CurrentNode.label);
            // viewerDir lies under 1.3.6.1.4.1.2021, which can resolve only because the import was
            // found through strMibFileDir.
            Assert.Equal("1.3.6.1.4.1.2021.4242", viewer.Resolve("viewerDir"));
            // An unknown name yields null, and the status label names what was not found.
            Assert.Null(viewer.Resolve("noSuchName"));
            Assert.Contains("noSuchName", viewer.StatusLabel.Text);
        }

        [Fact]
        public void KeysAreRefusedAndTabsStayDisabled()
        {
            MibViewer viewer = new MibViewer();
            // An empty key returns ValueEmptyMessage and shows it in the status label.
            Assert.Equal(HelpAboutDialog.ValueEmptyMessage, viewer.Register(""));
            Assert.Equal(HelpAboutDialog.ValueEmptyMessage, viewer.StatusLabel.Text);
            // A non-null result is the refusal message for a key that fails checking.
            Assert.NotNull(viewer.Register("a2V5.c2lnbmF0dXJl"));
            Assert.False(viewer.BrowseTab.Enabled || viewer.ViewMenuItem.Enabled);
            Assert.True(viewer.AboutTab.Enabled);
        }

        [Fact]
        public void PrintingPutsPageMaskedBoxLinesOnAPage()
        {
            MibViewer viewer = new MibViewer();
            // At 10 lines per page, the 25 lines give pages of 10, 10 and 5, so 3 pages.
            viewer.PageMaskedBox.Text = "10";
            for (int i = 0; i < 25; i++)
            {
                viewer.ResultTree.Nodes.Add("line." + i + " = " + i);
            }
            // PrintDocument.Print() needs an installed printer on Mono, even with a PreviewPrintController.
            viewer.PrintDocument_BeginPrint(null, new PrintEventArgs());
            PrintPageEventArgs page;
            int pages = 0;
            do
            {
                // Each page gets fresh event args drawn on an in-memory bitmap. The handler sets
                // HasMorePages, which ends the loop once it is false.
                page = new PrintPageEventArgs(Graphics.FromImage(new Bitmap(850, 1100)), new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                viewer.PrintDocument_PrintPage(null, page);
                pages++;
            }
            while (page.HasMorePages);
            Assert.Equal(3, pages);
        }
    }
}
