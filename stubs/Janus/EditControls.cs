// Stands in for Janus.Windows.EditControls (Janus Systems' UIButton and UIComboBox), over the
// WinForms Button and ComboBox. Written from the callers in DeviceManager.
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.EditControls
{
	public enum ComboStyle { Combo, DropDownList }

	/// <summary>A Button, so it can be a form's AcceptButton or CancelButton.</summary>
	public class UIButton : Button
	{
		public FormatStyle ActiveFormatStyle { get; } = new FormatStyle();
		public StateStyles StateStyles { get; } = new StateStyles();
		public string AssociatedUICommand { get; set; }
		public int DisabledImageIndex { get; set; }
		public int HotImageIndex { get; set; }
		public int PressedImageIndex { get; set; }
		public Color FlatBorderColor { get; set; }
		public Icon Icon { get; set; }
		public Size ImageSize { get; set; }
		public string ToolTipText { get; set; }
		public bool UseThemes { get; set; }
		public VisualStyle VisualStyle { get; set; }
	}

	/// <summary>An entry of a UIComboBox: its Text is shown, its Value is the SelectedValue.</summary>
	public class UIComboBoxItem
	{
		public UIComboBoxItem()
		{
		}

		public UIComboBoxItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		public string Text { get; set; }
		public object Value { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>The items of a UIComboBox (kept in the ComboBox's own list).</summary>
	public class UIComboBoxItemCollection
	{
		readonly ComboBox.ObjectCollection list;

		internal UIComboBoxItemCollection(ComboBox.ObjectCollection list)
		{
			this.list = list;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UIComboBoxItem Add(string text, object value)
		{
			UIComboBoxItem item = new UIComboBoxItem(text, value);
			list.Add(item);
			return item;
		}

		public void Insert(int index, UIComboBoxItem item)
		{
			list.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		/// <summary>True for the item itself, or an item with that text or value.</summary>
		public bool Contains(object value)
		{
			foreach (UIComboBoxItem item in list)
			{
				if (item == value || Equals(item.Value, value) || (value is string && item.Text == (string)value))
					return true;
			}
			return false;
		}
	}

	public class UIComboBox : ComboBox
	{
		public UIComboBox()
		{
			Items = new UIComboBoxItemCollection(base.Items);
		}

		public new UIComboBoxItemCollection Items { get; private set; }

		public new object SelectedValue
		{
			get
			{
				UIComboBoxItem item = SelectedItem as UIComboBoxItem;
				return item == null ? null : item.Value;
			}
		}

		public ComboStyle ComboStyle
		{
			get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo; }
			set { DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		public CharacterCasing CharacterCasing { get; set; }
		public Font DropListFont { get; set; }
		public Color FlatBorderColor { get; set; }
		public bool HasImage { get; set; }
		public bool HasText { get; set; }
		public ImageList ImageList { get; set; }
		public bool IncludeLiterals { get; set; }
		public bool UseThemes { get; set; }
		public VisualStyle VisualStyle { get; set; }
	}
}
