namespace DataGridLab
{
	/// <summary>
	/// The lab's combo column is DeviceManager.Controls' drop-down column: a combo bound to a list (DataSource,
	/// DisplayMember, ValueMember) shows the DisplayMember and stores the ValueMember.
	/// </summary>
	public class DataGridComboBoxColumn : DeviceManager.Controls.DataGridComboBoxColumn
	{
	}
}
