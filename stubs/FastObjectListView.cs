// Stand-in for ObjectListView's FastObjectListView, the list that shows a folder's items and that
// RightExportItems reads (SelectedIndices, CheckedObjects); RightExportItems reaches it through
// `using Paravit;`. A plain ListView: SetObjects shows one row per model object, one column per public
// field or property of the objects' type, each row's Tag is its object; rows can be selected and ticked.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Paravit
{
    public class FastObjectListView : ListView
    {
        public FastObjectListView()
        {
            View = View.Details;
            CheckBoxes = true;
            FullRowSelect = true;
            HideSelection = false;
        }

        public void SetObjects(IEnumerable objects)
        {
            var models = objects == null ? new object[0] : objects.Cast<object>().ToArray();
            BeginUpdate();
            Items.Clear();
            Columns.Clear();
            var first = models.FirstOrDefault(m => m != null);
            if (first != null)
            {
                var type = first.GetType();
                var members = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                    .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                    .ToArray();
                foreach (var member in members)
                    Columns.Add(member.Name, 120);
                foreach (var model in models)
                {
                    var cells = members.Select(m => Format(model, m)).ToArray();
                    var item = new ListViewItem(cells.Length > 0 ? cells : new[] { "" }) { Tag = model };
                    Items.Add(item);
                }
            }
            EndUpdate();
        }

        // The models of the ticked rows, in row order.
        public IList CheckedObjects
        {
            get
            {
                var list = new ArrayList();
                foreach (ListViewItem item in Items)
                    if (item.Checked) list.Add(item.Tag);
                return list;
            }
        }

        private static string Format(object model, MemberInfo member)
        {
            if (model == null) return "";
            try
            {
                var value = member is FieldInfo f ? f.GetValue(model) : ((PropertyInfo)member).GetValue(model, null);
                return value?.ToString() ?? "";
            }
            catch
            {
                return "";
            }
        }
    }
}
