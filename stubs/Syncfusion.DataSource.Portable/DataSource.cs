// Stand-in for Syncfusion's DataSource (Syncfusion.DataSource.Portable, not served): holds the group
// descriptors that SfListView groups its items by.
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }

    public class GroupDescriptor
    {
        public string PropertyName { get; set; }
    }
}
