// Stand-in for the Telerik combo box (not available): RadComboBox is a Windows Forms ComboBox
// whose Items is a typed collection of RadComboBoxItem (Text and Tag); the list shows their Text.
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A drop-down list of RadComboBoxItems.</summary>
    public class RadComboBox : ComboBox
    {
        private readonly RadComboBoxItemCollection items;

        public RadComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.items = new RadComboBoxItemCollection(base.Items);
        }

        /// <summary>The items of the list.</summary>
        public new RadComboBoxItemCollection Items
        {
            get { return this.items; }
        }

        /// <summary>The selected item, or null.</summary>
        public new RadComboBoxItem SelectedItem
        {
            get { return base.SelectedItem as RadComboBoxItem; }
        }

        /// <summary>Styling only.</summary>
        public string ThemeName { get; set; }
    }

    /// <summary>One entry of a RadComboBox.</summary>
    public class RadComboBoxItem
    {
        public RadComboBoxItem() { }

        public RadComboBoxItem(string text) { this.Text = text; }

        public string Text { get; set; }

        /// <summary>Data kept with the item.</summary>
        public object Tag { get; set; }

        public override string ToString() { return this.Text ?? string.Empty; }
    }

    /// <summary>The items of a RadComboBox, typed.</summary>
    public class RadComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection inner;

        public RadComboBoxItemCollection(ComboBox.ObjectCollection inner) { this.inner = inner; }

        public RadComboBoxItem this[int index]
        {
            get { return (RadComboBoxItem)this.inner[index]; }
        }

        public int Count
        {
            get { return this.inner.Count; }
        }

        public void Add(RadComboBoxItem item) { this.inner.Add(item); }

        public void AddRange(params RadComboBoxItem[] items) { this.inner.AddRange(items); }
    }
}
