/*
 * Checks the layout model without windows. A layout written by CollageManager.SaveSettings is read
 * back from refs/Collages.xml, and the undo history of the current layout replays item changes.
 * Drawing an image with a polygon that has no points records a warning, and the SampleValuesFile
 * editor offers files from Values/ and fills text items from the chosen one. Each test first
 * enters the shared temporary working folder, so relative paths such as refs/ and Values/ resolve
 * there. Tests that replace CollageManager's static layout list or current collage restore or
 * clear it afterwards, because that state is shared by every test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using fCollage.Core;
using fCollage.UndoRedo;
using fCollage.Utils;
using fCollage.ValuesHelper;
using Xunit;

namespace Tests
{
    public class CollageModelTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test calls Enter. Only the first
        /// call creates the folder and changes the current directory.
        /// </summary>
        public CollageModelTests()
        {
            WorkingFolder.Enter();
        }

        /// <summary>
        /// Setting ValueType to Text replaces Data with a CollageTextValueList, which the cast
        /// relies on. One text line holding the given text is then added.
        /// </summary>
        private static CollageItem TextItem(string text)
        {
            var item = new CollageItem(1, 10, 20, 300, 40, Color.White);
            item.ValueItem.ValueType = ValueItemType.Text;
            ((CollageTextValueList)item.ValueItem.Data).TextValues.Add(new CollageTextValue { Text = text });
            return item;
        }

        [Fact]
        public void LayoutWithTextImageAndEmptyItemsSurvivesCollagesXml()
        {
            var layout = new CollageLayout { Name = "Проезд", BackColor = Color.Navy };
            CollageItem text = TextItem("Скорость:\r\n{Speed:F1} км/ч, {LicensePlate}");
            CollageTextValue textValue = ((CollageTextValueList)text.ValueItem.Data).TextValues[0];
            textValue.TextFont = new Font("Tahoma", 12.5f, FontStyle.Bold | FontStyle.Italic);
            textValue.Margin = new Padding(1, 2, 3, 4);
            var image = new CollageItem(2, 0, 60, 320, 240, Color.Gray);
            image.ValueItem.ValueType = ValueItemType.Image;
            var imageValue = (CollageImageValue)image.ValueItem.Data;
            imageValue.SizeMode = ImageSizeMode.ZoomStretched;
            imageValue.Value.Name = "JournalPhoto";
            imageValue.PolygonsValue.Add(new PolygonValue("Triangle", "Треугольник",
                new List<Point> { new Point(1, 2), new Point(30, 2), new Point(15, 20) }) { IsPath = true, Width = 3 });
            layout.CollageItems.AddRange(new[] { text, image, new CollageItem(3, 5, 6, 7, 8, Color.Red) });
            // SaveSettings writes CollageManager.CollageLayoutList. The list is swapped for one
            // holding only this layout, and the finally block restores it even if the save throws.
            List<CollageLayout> saved = CollageManager.CollageLayoutList;
            CollageManager.CollageLayoutList = new List<CollageLayout> { layout };
            try
            {
                CollageManager.SaveSettings();
            }
            finally
            {
                CollageManager.CollageLayoutList = saved;
            }

            // The path is relative to the working folder, and Single fails unless the file held
            // exactly one layout.
            var read = ((List<CollageLayout>)Util.DeserializeWithCrLf(Path.Combine("refs", "Collages.xml"),
                typeof(List<CollageLayout>))).Single();

            Assert.Equal("Проезд", read.Name);
            // Colours are compared by ARGB value because a Color read back from XML does not equal
            // the named Color.Navy, even when the channels match.
            Assert.Equal(Color.Navy.ToArgb(), read.BackColor.ToArgb());
            Assert.Equal(layout.CollageItems.Select(x => x.Rect), read.CollageItems.Select(x => x.Rect));
            Assert.Equal(layout.CollageItems.Select(x => x.RectNo), read.CollageItems.Select(x => x.RectNo));
            CollageTextValue readText = ((CollageTextValueList)read[0].ValueItem.Data).TextValues.Single();
            Assert.Equal(textValue.TextOut, readText.TextOut);
            // Each placeholder comes back as a value with Name and Format. {Speed:F1} gives Speed
            // and F1, while {LicensePlate} gives an empty format, hence the trailing colon.
            Assert.Equal(new[] { "Speed:F1", "LicensePlate:" }, readText.TextValues.Select(x => $"{x.Name}:{x.Format}"));
            Assert.Equal(textValue.TextFont.Name, readText.TextFont.Name);
            Assert.Equal(12.5f, readText.TextFont.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, readText.TextFont.Style);
            Assert.Equal(new Padding(1, 2, 3, 4), readText.Margin);
            var readImage = (CollageImageValue)read[1].ValueItem.Data;
            Assert.Equal(ImageSizeMode.ZoomStretched, readImage.SizeMode);
            Assert.Equal("JournalPhoto", readImage.Value.Name);
            PolygonValue polygon = readImage.PolygonsValue.Single();
            Assert.Equal(new[] { new Point(1, 2), new Point(30, 2), new Point(15, 20) }, polygon.Points);
            Assert.True(polygon.IsPath);
            Assert.Equal(3f, polygon.Width);
            // An item whose type was never set reads back as Empty with null Data.
            Assert.Equal(ValueItemType.Empty, read[2].ValueItem.ValueType);
            Assert.Null(read[2].ValueItem.Data);
        }

        [Fact]
        public void UndoAndRedoReplayTheChangesOfTheCurrentLayout()
        {
            var layout = new CollageLayout();
            var item = new CollageItem(0, 0, 10, 10);
            // With no current collage, the Rect change is still recorded. It goes into the history
            // that UndoRedoManager.Instance returns, not into the layout's own ChangeHistory.
            CollageManager.CurrentCollage = null;
            item.Rect = new Rectangle(1, 1, 10, 10);
            Assert.False(layout.ChangeHistory.CanUndo);
            Assert.True(UndoRedoManager.Instance().CanUndo);

            // Once the layout is current, the history fetched next records the Add and the Rect
            // change that follow.
            CollageManager.CurrentCollage = layout;
            UndoRedoHistory history = UndoRedoManager.Instance();
            layout.Add(item);
            item.Rect = new Rectangle(5, 5, 20, 20);

            // This history holds two steps, Add and then the Rect change. One Undo restores the
            // rect, and a second removes the item and leaves nothing to undo, so the change made
            // before the layout became current is not in it.
            history.Undo();
            Assert.Equal(new Rectangle(1, 1, 10, 10), item.Rect);
            history.Redo();
            Assert.Equal(new Rectangle(5, 5, 20, 20), item.Rect);
            history.Undo();
            history.Undo();
            Assert.Empty(layout.CollageItems);
            Assert.False(history.CanUndo);
            history.Redo();
            Assert.Same(item, layout[0]);
            // After Redo re-adds the item, the Rect change is still redoable. Any new change, such
            // as Move, discards the redo entries.
            Assert.True(history.CanRedo);
            item.Move(1, 1);
            Assert.False(history.CanRedo);
            // Clears the shared current layout so later tests start without one.
            CollageManager.CurrentCollage = null;
        }

        [Fact]
        public void DrawingAnImageCollectsItsPolygonWarnings()
        {
            var layout = new CollageLayout();
            var item = new CollageItem(4, 0, 0, 50, 50, Color.Black);
            item.ValueItem.ValueType = ValueItemType.Image;
            var imageValue = (CollageImageValue)item.ValueItem.Data;
            // A 40 by 20 bitmap gives the image item something to draw. The Line polygon is added
            // with no points.
            imageValue.Value.Image = new Bitmap(40, 20);
            imageValue.PolygonsValue.Add(new PolygonValue("Line", "Линия"));
            layout.CollageItems.Add(item);

            // GetImage(true) draws the layout and, as a side effect, collects warnings into
            // PolygonWarning.
            layout.GetImage(true);

            // The format shown is R followed by the item's RectNo 4, then a colon, the polygon
            // name, -Empty, and a closing "; " for each warning.
            Assert.Equal("R4: Line-Empty; ", layout.PolygonWarning);
        }

        /// <summary>
        /// Plays the property grid's editor service for a UITypeEditor. GetService returns itself
        /// for any type, DropDownControl records the offered items and selects Pick as a user
        /// would, and ShowDialog cancels.
        /// </summary>
        private class PickingEditorService : IServiceProvider, IWindowsFormsEditorService
        {
            public string Pick { get; set; }
            public List<string> Offered { get; } = new List<string>();

            public object GetService(Type serviceType) => this;

            public void DropDownControl(Control control)
            {
                // The cast expects the editor to drop down a ListBox of string items.
                var list = (ListBox)control;
                Offered.AddRange(list.Items.Cast<string>());
                list.SelectedItem = Pick;
            }

            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form dialog) => DialogResult.Cancel;
        }

        [Fact]
        public void PickingASampleValuesFileFillsTheLayoutItems()
        {
            // Writes a values file into the working folder's Values/. It holds a string
            // LicensePlate and a number Speed, but no Direction.
            File.WriteAllText(Path.Combine("Values", "Test.xml"),
                "<ArrayOfCommonValue xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<CommonValue xsi:type=\"StringValue\"><Name>LicensePlate</Name><Value>А123ВС77</Value></CommonValue>" +
                "<CommonValue xsi:type=\"NumberValue\"><Name>Speed</Name><Value>87.6</Value></CommonValue>" +
                "</ArrayOfCommonValue>");
            var layout = new CollageLayout();
            // Direction has no value in the file, so it renders as empty in the expected output
            // below.
            CollageItem item = TextItem("{LicensePlate}, {Speed}, {Direction}");
            layout.CollageItems.Add(item);
            // A second item with null text sits alongside. The test passes only if filling values
            // does not throw on it.
            layout.CollageItems.Add(TextItem(null));
            // Uses the same path as the property grid: the property's UITypeEditor is asked for a
            // value through the service, and the result is set back through the descriptor.
            PropertyDescriptor property = TypeDescriptor.GetProperties(layout)["SampleValuesFile"];
            var editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            var service = new PickingEditorService { Pick = "Test.xml" };

            property.SetValue(layout, editor.EditValue(null, service, layout.SampleValuesFile));

            Assert.Contains("Test.xml", service.Offered);
            Assert.Equal("Test.xml", layout.SampleValuesFile);
            // The plain {Speed} placeholder writes 87.6 unchanged, and {Direction} writes an empty
            // string.
            Assert.Equal("А123ВС77, 87.6, ", ((CollageTextValueList)item.ValueItem.Data).TextValues[0].TextOut);
            // For a file name not found in Values/, the property holds an error message naming
            // that file instead.
            layout.SampleValuesFile = "Нет.xml";
            Assert.Equal("Не найден файл переменных примера Нет.xml", layout.SampleValuesFile);
        }
    }
}
