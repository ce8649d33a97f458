/*
 * Property grid editor of CollageLayout.SampleValuesFile: a drop-down list of the file names in
 * the Values folder. The picked name becomes the property's value, and the setter loads the file.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace fCollage.Utils
{
    public class ValuesDropDownEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            var listBox = new ListBox { BorderStyle = BorderStyle.None };
            listBox.Items.AddRange(Directory.GetFiles("Values").Select(Path.GetFileName).Cast<object>().ToArray());
            listBox.SelectedItem = value;
            listBox.Click += (sender, e) => service.CloseDropDown();
            service.DropDownControl(listBox);
            return listBox.SelectedItem ?? value;
        }
    }
}
