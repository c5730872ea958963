using System.Windows.Forms;

/// <summary>
/// The list of the read-later dialog; the dialog uses it as a plain ListView.
/// </summary>
internal sealed class ItemListView : ListView
{
}
