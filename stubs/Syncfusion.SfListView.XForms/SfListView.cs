// Stand-in for Syncfusion's SfListView (Syncfusion.SfListView.XForms, not served): shows ItemsSource
// through ItemTemplate, grouped by the DataSource's first GroupDescriptor under GroupHeaderTemplate,
// in as many columns as a GridLayout's SpanCount; tapping an item runs TapCommand with an
// ItemTappedEventArgs that carries the item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height }

    public abstract class LayoutBase { }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 1;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData) { ItemData = itemData; }
        public object ItemData { get; }
    }

    /// <summary>What a group header binds to: the group's key and its items.</summary>
    public class GroupResult
    {
        public object Key { get; set; }
        public IList<object> Items { get; set; }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: Rebuild);
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: Rebuild);
        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: Rebuild);
        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SfListView));
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        /// <summary>
        /// These plain properties are read only inside Rebuild, which runs only when ItemsSource or
        /// a template is set, so a DataSource or LayoutManager set afterwards has no effect;
        /// AutoFitMode, IsScrollBarVisible, ItemSpacing and SelectionBackgroundColor are never
        /// read, unlike Syncfusion's SfListView, which sizes, scrolls and highlights by them.
        /// </summary>
        public Syncfusion.DataSource.DataSource DataSource { get; set; }
        public LayoutBase LayoutManager { get; set; }
        public AutoFitMode AutoFitMode { get; set; }
        public bool IsScrollBarVisible { get; set; }
        public Thickness ItemSpacing { get; set; }
        public Color SelectionBackgroundColor { get; set; }

        static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((SfListView)bindable).Rebuild();

        void Rebuild()
        {
            var grid = new Grid();
            int span = Math.Max(1, (LayoutManager as GridLayout)?.SpanCount ?? 1);
            for (int c = 0; c < span; c++)
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            Content = grid;
            if (ItemsSource == null || ItemTemplate == null)
                return;
            // Items are copied once, so later changes to an observable collection are not shown,
            // and the grid has no scrolling, unlike Syncfusion's SfListView, which follows
            // collection changes and scrolls.
            var items = ItemsSource.Cast<object>().ToList();
            var groupBy = DataSource?.GroupDescriptors.FirstOrDefault()?.PropertyName;
            var groups = groupBy == null
                ? new List<GroupResult> { new GroupResult { Items = items } }
                : items.GroupBy(i => i.GetType().GetProperty(groupBy)?.GetValue(i))
                       .Select(g => new GroupResult { Key = g.Key, Items = g.ToList() }).ToList();
            int row = 0;
            foreach (var group in groups)
            {
                if (groupBy != null && GroupHeaderTemplate != null)
                {
                    var header = Create(GroupHeaderTemplate, group);
                    Grid.SetRow(header, row++);
                    Grid.SetColumnSpan(header, span);
                    grid.Children.Add(header);
                }
                for (int i = 0; i < group.Items.Count; i++)
                {
                    var item = group.Items[i];
                    var view = Create(ItemTemplate, item);
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) =>
                    {
                        SelectedItem = item;
                        var args = new ItemTappedEventArgs(item);
                        if (TapCommand != null && TapCommand.CanExecute(args))
                            TapCommand.Execute(args);
                    };
                    view.GestureRecognizers.Add(tap);
                    Grid.SetRow(view, row + i / span);
                    Grid.SetColumn(view, i % span);
                    grid.Children.Add(view);
                }
                row += (group.Items.Count + span - 1) / span;
            }
        }

        static View Create(DataTemplate template, object context)
        {
            var content = template.CreateContent();
            var view = content as View ?? ((ViewCell)content).View;
            view.BindingContext = context;
            return view;
        }
    }
}
