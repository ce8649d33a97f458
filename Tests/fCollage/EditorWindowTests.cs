/*
 * Drives the editor's forms through their own controls. The tests cover the main window building,
 * selecting, undoing, saving and exporting a layout and reopening at stored bounds. They also
 * cover the canvas fitting a layout placed away from the origin or holding no items, the value
 * item editor's text and image tabs, the sub-collage list editor, and a polygon row. Protected
 * Control event methods are invoked by reflection to produce mouse input and validation, and
 * canvas points are mapped to control points through the draw area's pan and zoom. Several tests
 * make a layout current with Sample.xml as its values file, and exports land in the shared working
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using fCollage.Core;
using fCollage.UI;
using fCollage.UI.PolygonEditor;
using fCollage.Utils;
using fCollage.ValuesHelper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The editor's windows under Xvfb, driven through their own controls as a user drives them.
    /// </summary>
    public class EditorWindowTests
    {
        /// <summary>
        /// Every test instance enters the same working folder, so exported files and refs/ are
        /// shared between tests.
        /// </summary>
        public EditorWindowTests()
        {
            WorkingFolder.Enter();
        }

        /// <summary>
        /// Searches the whole control tree by Name and takes the first match. First throws if
        /// nothing matches, and the cast throws if the match has another type.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        /// <summary>
        /// OnMouseDown, OnMouseUp and OnValidating are protected on Control. They are invoked
        /// through reflection to raise the events without a real pointer or focus change.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Maps a layout point to a control point by adding the pan and then scaling by the zoom,
        /// truncated to int. For example, with PanX -200 and Zoom 1, layout x 300 maps to 100.
        /// </summary>
        private static void ClickCanvas(DrawArea drawArea, int x, int y)
        {
            var screen = new Point((int)((x + drawArea.PanX) * drawArea.Zoom), (int)((y + drawArea.PanY) * drawArea.Zoom));
            // A press and a release at the same point make a click with no drag.
            Raise(drawArea, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, screen.X, screen.Y, 0));
            Raise(drawArea, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, screen.X, screen.Y, 0));
        }

        [Fact]
        public void MainWindowBuildsEditsUndoesSavesAndExportsALayout()
        {
            var form = new FormMain();
            form.Show();
            var strip = Find<ToolStrip>(form, "toolStrip1");
            var grid = Find<PropertyGrid>(form, "propertyGrid1");
            var drawArea = Find<DrawArea>(form, "drawArea");
            // Local helper that clicks a tool strip item by its name.
            void Click(string name) => strip.Items[name].PerformClick();

            // The new layout becomes current, joins the list and is shown on the canvas. With
            // nothing selected, Delete starts disabled.
            Click("btnNewCollage");
            CollageLayout layout = CollageManager.CurrentCollage;
            Assert.Contains(layout, CollageManager.CollageLayoutList);
            Assert.Same(layout, drawArea.CollageLayout);
            Assert.False(strip.Items["btnDelete"].Enabled);
            // The name is set through the descriptor as the grid would set it. The PNG and BMP
            // exports below are named after it.
            TypeDescriptor.GetProperties(layout)["Name"].SetValue(layout, "Окно");
            // AddItem puts a 200 by 100 item at the origin, AddRight places the next to its right,
            // and AddDown places the third below that. The rects are (0, 0), (200, 0) and (200,
            // 100).
            Click("btnAddItem");
            Click("btnAddRight");
            Click("btnAddDown");
            Assert.Equal(new[] { new Rectangle(0, 0, 200, 100), new Rectangle(200, 0, 200, 100), new Rectangle(200, 100, 200, 100) },
                layout.CollageItems.OrderBy(x => x.RectNo).Select(x => x.Rect));
            Assert.Equal(new[] { 1, 2, 3 }, layout.CollageItems.Select(x => x.RectNo).OrderBy(x => x));

            drawArea.Refresh();
            CollageItem first = layout.CollageItems.Single(x => x.RectNo == 1);
            // The click at (100, 50) falls inside item 1 and selects only it. The middle-button
            // press after it must leave that selection alone.
            ClickCanvas(drawArea, 100, 50);
            Raise(drawArea, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 10, 10, 0));
            Assert.Equal(new[] { first }, layout.CollageItems.Where(x => x.Selected));
            Assert.Same(first, grid.SelectedObject);
            Assert.Equal($"Элемент 1: {first.Rect}", strip.Items["lblItem"].Text);
            // Point (100, 150) lies below item 1 and left of item 3, so it hits no item. The
            // selection clears and the grid goes back to the layout.
            ClickCanvas(drawArea, 100, 150);
            Assert.Equal(0, layout.SelectionCount);
            Assert.Same(layout, grid.SelectedObject);
            Assert.Equal("Элемент не выбран", strip.Items["lblItem"].Text);
            // With all three items selected, the gap label reports 0 horizontally and -100
            // vertically for these rects.
            Click("btnSelectAll");
            Assert.Equal("Промежуток: по горизонтали 0, по вертикали -100", strip.Items["lblGap"].Text);

            // The change goes through the descriptor as a grid edit, so it is recorded. Undo and
            // Redo then switch between the old and new rect.
            TypeDescriptor.GetProperties(first)["Rect"].SetValue(first, new Rectangle(10, 10, 190, 90));
            Click("btnUndo");
            Assert.Equal(new Rectangle(0, 0, 200, 100), first.Rect);
            Assert.True(strip.Items["btnRedo"].Enabled);
            Click("btnRedo");
            Assert.Equal(new Rectangle(10, 10, 190, 90), first.Rect);
            // The first click clears the selection and the second selects item 3 at (300, 150).
            // Delete leaves rect numbers 1 and 2, and Undo restores all three items.
            ClickCanvas(drawArea, 100, 150);
            ClickCanvas(drawArea, 300, 150);
            Click("btnDelete");
            Assert.Equal(new[] { 1, 2 }, layout.CollageItems.Select(x => x.RectNo).OrderBy(x => x));
            Click("btnUndo");
            Assert.Equal(3, layout.CollageItems.Count);

            // Save writes refs/Collages.xml, and item 1 reads back with its redone rect.
            Click("btnSave");
            var read = (List<CollageLayout>)Util.DeserializeWithCrLf(Path.Combine("refs", "Collages.xml"), typeof(List<CollageLayout>));
            Assert.Equal(new Rectangle(10, 10, 190, 90), read.Single(x => x.Name == "Окно").CollageItems.Single(x => x.RectNo == 1).Rect);
            // The PNG covers the items' bounds, not the area from the origin. x runs from 10 to
            // 400 and y from 0 to 200, which gives 390 by 200.
            Click("btnSavePng");
            Click("btnSaveBmp");
            using (var png = Image.FromFile("Окно.png"))
                Assert.Equal(new Size(390, 200), png.Size);
            Assert.True(File.Exists("Окно.bmp"));

            var split = Find<SplitContainer>(form, "splitContainer1");
            // Closing the form stores the splitter distance in App.Settings and writes it to
            // refs/CollageSettings.xml.
            split.SplitterDistance = 500;
            form.Close();
            Assert.Equal(500, App.Settings.SplitDistanceMain);
            Assert.Contains("<SplitDistanceMain>", File.ReadAllText(Path.Combine("refs", "CollageSettings.xml")));
        }

        [Fact]
        public void MainWindowReopensAtTheStoredBoundsAndSplitter()
        {
            // The stored settings give location (50, 40), size 1200 by 700 and splitter 853, which
            // the new window must apply on opening.
            File.WriteAllText(Path.Combine("refs", "CollageSettings.xml"),
                "<CollageSettings><FormSizeLocation><Location><X>50</X><Y>40</Y></Location>" +
                "<Size><Width>1200</Width><Height>700</Height></Size></FormSizeLocation>" +
                "<SplitDistanceMain>853</SplitDistanceMain></CollageSettings>");
            // App loads once a process: its type initializer runs again as at a fresh start.
            typeof(App).TypeInitializer.Invoke(null, null);
            using (var form = new FormMain())
            {
                form.Show();
                Assert.Equal(new Point(50, 40), form.Location);
                Assert.Equal(new Size(1200, 700), form.Size);
                Assert.Equal(853, Find<SplitContainer>(form, "splitContainer1").SplitterDistance);
            }
        }

        [Fact]
        public void ALayoutAwayFromTheOriginFitsAndExportsFromItsCorner()
        {
            // The only item sits at (200, 100) and is 200 by 100. The image is cropped to it, so
            // both pixel (0, 0) and pixel (199, 99) show the item's red rather than the blue
            // background.
            var layout = new CollageLayout { Name = "Угол", BackColor = Color.Blue, DrawData = true };
            layout.CollageItems.Add(new CollageItem(3, 200, 100, 200, 100, Color.Red));
            using (Bitmap image = layout.GetImage())
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(199, 99).ToArgb());
            }
            using (var host = new Form())
            {
                var drawArea = new DrawArea { Dock = DockStyle.Fill };
                host.Controls.Add(drawArea);
                host.Show();
                // Assigning the layout pans the canvas by minus the items' corner, giving (-200,
                // -100). A repaint must keep that pan.
                drawArea.CollageLayout = layout;
                Assert.Equal(new Point(-200, -100), new Point(drawArea.PanX, drawArea.PanY));
                drawArea.Refresh();
                Assert.Equal(new Point(-200, -100), new Point(drawArea.PanX, drawArea.PanY));
                // SaveImage(true) writes the name plus .png into the working folder, and that file
                // is read back below.
                drawArea.SaveImage(true);
            }
            using (var png = new Bitmap("Угол.png"))
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void ALayoutWithNoItemsGivesAnImageOfItsBackColour()
        {
            // With no items to frame, the image and the saved PNG still show the back colour at
            // (0, 0).
            var layout = new CollageLayout { Name = "Пусто", BackColor = Color.Blue };
            using (Bitmap image = layout.GetImage())
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(0, 0).ToArgb());
            using (var host = new Form())
            {
                var drawArea = new DrawArea { Dock = DockStyle.Fill };
                host.Controls.Add(drawArea);
                host.Show();
                drawArea.CollageLayout = layout;
                drawArea.SaveImage(true);
            }
            using (var png = new Bitmap("Пусто.png"))
                Assert.Equal(Color.Blue.ToArgb(), png.GetPixel(0, 0).ToArgb());
        }

        /// <summary>
        /// Makes a layout of the given items current and points it at Sample.xml. The tests expect
        /// that file to resolve Speed to 87.6 and LicensePlate to А123ВС77.
        /// </summary>
        private static CollageLayout LayoutWithSampleValues(params CollageItem[] items)
        {
            var layout = new CollageLayout();
            layout.CollageItems.AddRange(items);
            CollageManager.CurrentCollage = layout;
            layout.SampleValuesFile = "Sample.xml";
            return layout;
        }

        [Fact]
        public void ValueEditorTextTabFillsPlaceholdersAndSavesIntoTheItem()
        {
            var item = new CollageItem(1, 0, 0, 200, 100, Color.White);
            LayoutWithSampleValues(item);
            using (var editor = new ValueItemEditor(item.ValueItem))
            {
                editor.Show();
                // Choosing Text switches the editor to its text fields. The margins box takes four
                // numbers separated by semicolons.
                Find<ComboBox>(editor, "comboValueType").SelectedItem = ValueItemType.Text;
                Find<TextBox>(editor, "tbSource").Text = "Скорость {Speed:F1}";
                // x is not a number, so that side falls back to 0, giving Padding(1, 2, 0, 4).
                Find<TextBox>(editor, "tbMargins").Text = "1; 2; x; 4";
                // Save writes the edits into OriginalValueItem, which is then assigned back to the
                // item the way a caller takes the result.
                Find<Button>(editor, "btnSave").PerformClick();
                item.ValueItem = editor.OriginalValueItem;
            }

            var text = ((CollageTextValueList)item.ValueItem.Data).TextValues.Single();
            // {Speed:F1} formats 87.6 with one decimal, so the output stays 87.6.
            Assert.Equal("Скорость 87.6", text.TextOut);
            Assert.Equal(new Padding(1, 2, 0, 4), text.Margin);
        }

        [Fact]
        public void ValueEditorOnATextTypeSetInTheGridTakesTheTypedText()
        {
            var item = new CollageItem(1, 0, 0, 200, 100, Color.White);
            LayoutWithSampleValues(item);
            // The type is set through the descriptor before the editor opens. The editor must then
            // accept the typed source without its type being chosen in its own combo.
            TypeDescriptor.GetProperties(item.ValueItem)["ValueType"].SetValue(item.ValueItem, ValueItemType.Text);
            using (var editor = new ValueItemEditor(item.ValueItem))
            {
                editor.Show();
                Find<TextBox>(editor, "tbSource").Text = "{LicensePlate}";
                Find<Button>(editor, "btnSave").PerformClick();
                item.ValueItem = editor.OriginalValueItem;
            }

            Assert.Equal("А123ВС77", ((CollageTextValueList)item.ValueItem.Data).TextValues.Single().TextOut);
        }

        [Fact]
        public void ValueEditorImageTabSavesSizeModeAndAddedPolygon()
        {
            // A real 40 by 20 PNG in the working folder serves as the image file, and the editor
            // shows its path in tbImageFile.
            string file = Path.Combine(Directory.GetCurrentDirectory(), "editor.png");
            using (var bmp = new Bitmap(40, 20)) bmp.Save(file);
            var item = new CollageItem(1, 0, 0, 200, 100, Color.White);
            item.ValueItem.ValueType = ValueItemType.Image;
            ((CollageImageValue)item.ValueItem.Data).Value.FileName = file;
            LayoutWithSampleValues(item);
            using (var editor = new ValueItemEditor(item.ValueItem))
            {
                editor.Show();
                Assert.Equal(file, Find<TextBox>(editor, "tbImageFile").Text);
                // The combo's indices follow the ImageSizeMode values, so index (int)Zoom selects
                // Zoom.
                Find<ComboBox>(editor, "comboSizeMode").SelectedIndex = (int)ImageSizeMode.Zoom;
                // Adding a polygon and linking it to the Triangle reference should save the points
                // (100, 100), (200, 100) and (150, 150).
                Find<Button>(editor, "btnAddPolygon").PerformClick();
                Find<ComboBox>(editor, "comboLink").SelectedItem = Values.ValueRefs.Single(x => x.Name == "Triangle");
                Find<Button>(editor, "btnSave").PerformClick();
                item.ValueItem = editor.OriginalValueItem;
            }

            var image = (CollageImageValue)item.ValueItem.Data;
            Assert.Equal(ImageSizeMode.Zoom, image.SizeMode);
            Assert.Equal(file, image.Value.FileName);
            Assert.Equal(new[] { new Point(100, 100), new Point(200, 100), new Point(150, 150) }, image.PolygonsValue.Single().Points);
        }

        [Fact]
        public void ValueEditorRemovingTheLastPolygonSavesAnImageWithoutPolygons()
        {
            var item = new CollageItem(1, 0, 0, 200, 100, Color.White);
            item.ValueItem.ValueType = ValueItemType.Image;
            LayoutWithSampleValues(item);
            using (var editor = new ValueItemEditor(item.ValueItem))
            {
                editor.Show();
                Find<Button>(editor, "btnAddPolygon").PerformClick();
                Find<ComboBox>(editor, "comboLink").SelectedItem = Values.ValueRefs.Single(x => x.Name == "Triangle");
                // Removing the only polygon right after adding it must leave the saved image with
                // an empty polygon list.
                Find<Button>(editor, "btnRemovePolygon").PerformClick();
                Find<Button>(editor, "btnSave").PerformClick();
                item.ValueItem = editor.OriginalValueItem;
            }

            Assert.Empty(((CollageImageValue)item.ValueItem.Data).PolygonsValue);
        }

        [Fact]
        public void ValueEditorBackAtTheImageShowsEachShapeOnceAndKeepsSizeModeAndWidth()
        {
            var item = new CollageItem(1, 0, 0, 200, 100, Color.White);
            item.ValueItem.ValueType = ValueItemType.Image;
            var image = (CollageImageValue)item.ValueItem.Data;
            image.SizeMode = ImageSizeMode.Zoom;
            image.PolygonsValue.Add(new PolygonValue("Line", "Линия") { Width = 1.5f });
            LayoutWithSampleValues(item);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes 1.5 as 1,5, so the width must survive the editor's text
            // round-trip with a comma separator. The finally block restores the previous culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var editor = new ValueItemEditor(item.ValueItem))
                {
                    editor.Show();
                    var type = Find<ComboBox>(editor, "comboValueType");
                    // Switching to Empty and back to Image must not duplicate the shape in the
                    // list or any entry in the link combo. It must also not reset the size mode or
                    // the width.
                    type.SelectedItem = ValueItemType.Empty;
                    type.SelectedItem = ValueItemType.Image;
                    var shapes = Find<ListBox>(editor, "lbPolygons");
                    var links = Find<ComboBox>(editor, "comboLink");
                    Assert.Single(shapes.Items);
                    Assert.Equal(links.Items.Cast<object>().Distinct().Count(), links.Items.Count);
                    // Selecting the shape loads it for editing before Save.
                    shapes.SelectedIndex = 0;
                    Find<Button>(editor, "btnSave").PerformClick();
                    item.ValueItem = editor.OriginalValueItem;
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            image = (CollageImageValue)item.ValueItem.Data;
            Assert.Equal(ImageSizeMode.Zoom, image.SizeMode);
            Assert.Equal(1.5f, image.PolygonsValue.Single().Width);
        }

        /// <summary>
        /// Counts CloseDropDown calls. The sub-collage editor reaches this service through its Tag.
        /// </summary>
        private class EditorService : IWindowsFormsEditorService
        {
            public int Closed;
            public void CloseDropDown() => Closed++;
            public void DropDownControl(Control control) { }
            public DialogResult ShowDialog(Form dialog) => DialogResult.None;
        }

        [Fact]
        public void SubCollageEditorOrdersLayoutNamesAndClosesThroughTheService()
        {
            var layouts = new[] { new CollageLayout { Name = "A" }, new CollageLayout { Name = "B" } };
            List<CollageLayout> saved = CollageManager.CollageLayoutList;
            // The editor reads the layout list when it is constructed, so A and B are in the list
            // only for that call. The original list is restored right after.
            CollageManager.CollageLayoutList = layouts.ToList();
            var service = new EditorService();
            var editor = new SubCollageEditor(new[] { "X" }) { Tag = service };
            CollageManager.CollageLayoutList = saved;
            using (var host = new Form())
            {
                host.Controls.Add(editor);
                host.Show();
                var source = Find<ListBox>(editor, "lbSource");
                var dest = Find<ListBox>(editor, "lbDest");
                void Click(string name) => Find<Button>(editor, name).PerformClick();

                // Two Adds with the initial selection yield a single A. Then selecting B and
                // adding it gives X, A, B, where X was passed in at construction.
                Click("btnAdd");
                Click("btnAdd");
                source.SelectedItem = layouts[1];
                Click("btnAdd");
                Assert.Equal(new[] { "X", "A", "B" }, dest.Items.Cast<string>());
                // Up moves the last added entry, B, one place up.
                Click("btnUp");
                Assert.Equal(new[] { "X", "B", "A" }, dest.Items.Cast<string>());
                // Down moves B back. Deleting the first entry, X, leaves the selection at index 0.
                Click("btnDown");
                dest.SelectedIndex = 0;
                Click("btnDelete");
                Assert.Equal(0, dest.SelectedIndex);
                // OK reports a change with the names A and B, and Cancel clears Changed. Each
                // button closes the drop-down through the service, which gives two calls.
                Click("btnOk");
                Assert.True(editor.Changed);
                Assert.Equal(new[] { "A", "B" }, editor.Collages);
                Click("btnCancel");
                Assert.False(editor.Changed);
                Assert.Equal(2, service.Closed);
            }
        }

        [Fact]
        public void PolygonRowEditsPointsAndWidthOfAClone()
        {
            var original = new PolygonValue("Line", "Линия", new List<Point> { new Point(1, 2), new Point(3, 4) });
            using (var host = new Form())
            {
                // The row edits a copy. Changes show in PolygonValue, while the original keeps its
                // two points and width 1.
                var row = new PolygonRow(original);
                host.Controls.Add(row);
                host.Show();
                Find<Button>(row, "btnAddPointRow").PerformClick();
                var rows = row.Controls.Find("PointRow", true).Cast<PointRow>().ToList();
                // Add Point creates a row at (0, 0), which is found by its empty point and set to
                // (5, 6).
                PointRow added = rows.Single(x => x.Point == Point.Empty);
                Find<TextBox>(added, "tbX").Text = "5";
                Find<TextBox>(added, "tbY").Text = "6";
                // Deleting the (1, 2) row leaves (3, 4) and (5, 6).
                Find<Button>(rows.Single(x => x.Point == new Point(1, 2)), "btnDelete").PerformClick();
                var width = Find<TextBox>(row, "tbLineWidth");
                width.Text = "2.5";
                // The width is taken on Validating, which is raised here by reflection.
                Raise(width, "OnValidating", new CancelEventArgs());

                PolygonValue edited = row.PolygonValue;
                Assert.Equal(new[] { new Point(3, 4), new Point(5, 6) }, edited.Points);
                Assert.Equal(2.5f, edited.Width);
                Assert.Equal("Line", edited.Name);
                Assert.Equal(2, original.Points.Count);
                Assert.Equal(1f, original.Width);

                // Assigning a polygon back makes the row show its points.
                row.PolygonValue = original;
                Assert.Equal(original.Points, row.PolygonValue.Points);
                // A row created without a polygon still accepts width input, but its PolygonValue
                // stays null.
                var blank = new PolygonRow();
                host.Controls.Add(blank);
                var blankWidth = Find<TextBox>(blank, "tbLineWidth");
                blankWidth.Text = "3";
                Raise(blankWidth, "OnValidating", new CancelEventArgs());
                Assert.Null(blank.PolygonValue);
            }
        }
    }
}
