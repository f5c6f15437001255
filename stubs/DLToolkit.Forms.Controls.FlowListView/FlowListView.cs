// Stands in for DLToolkit's FlowListView: a ListView showing its items in rows of FlowColumnCount cells.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(
            nameof(FlowItemsSource), typeof(IEnumerable), typeof(FlowListView), null, propertyChanged: OnFlowItemsSourceChanged);

        public static readonly BindableProperty FlowColumnCountProperty = BindableProperty.Create(
            nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1, validateValue: (bindable, value) => (int)value > 0, propertyChanged: OnRowShapeChanged);

        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(
            nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null, propertyChanged: OnRowShapeChanged);

        public static readonly BindableProperty FlowItemTappedCommandProperty = BindableProperty.Create(
            nameof(FlowItemTappedCommand), typeof(ICommand), typeof(FlowListView));

        public FlowListView()
        {
            ItemTemplate = new DataTemplate(CreateRowCell);
        }

        public IEnumerable FlowItemsSource
        {
            get { return (IEnumerable)GetValue(FlowItemsSourceProperty); }
            set { SetValue(FlowItemsSourceProperty, value); }
        }

        public int FlowColumnCount
        {
            get { return (int)GetValue(FlowColumnCountProperty); }
            set { SetValue(FlowColumnCountProperty, value); }
        }

        public DataTemplate FlowColumnTemplate
        {
            get { return (DataTemplate)GetValue(FlowColumnTemplateProperty); }
            set { SetValue(FlowColumnTemplateProperty, value); }
        }

        public ICommand FlowItemTappedCommand
        {
            get { return (ICommand)GetValue(FlowItemTappedCommandProperty); }
            set { SetValue(FlowItemTappedCommandProperty, value); }
        }

        public static void Init()
        {
            // Nothing to register: the rows are plain ViewCells that every platform shows.
        }

        private static void OnFlowItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (FlowListView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= listView.OnFlowItemsChanged;
            }
            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += listView.OnFlowItemsChanged;
            }
            listView.Rechunk();
        }

        private static void OnRowShapeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FlowListView)bindable).Rechunk();
        }

        private void OnFlowItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rechunk();
        }

        /// <summary>
        /// Rebuilds every row from scratch on any change to the items, the column count or the
        /// template, and sets a new ItemsSource. Example: five items with FlowColumnCount 2 give
        /// rows of 2, 2 and 1.
        /// </summary>
        private void Rechunk()
        {
            var rows = new List<List<object>>();
            if (FlowItemsSource != null)
            {
                foreach (var item in FlowItemsSource)
                {
                    if (rows.Count == 0 || rows[rows.Count - 1].Count == FlowColumnCount)
                    {
                        rows.Add(new List<object>());
                    }
                    rows[rows.Count - 1].Add(item);
                }
            }
            ItemsSource = rows;
        }

        private object CreateRowCell()
        {
            var cell = new ViewCell();
            cell.BindingContextChanged += (sender, e) => cell.View = CreateRowView(cell.BindingContext as IList);
            return cell;
        }

        private View CreateRowView(IList row)
        {
            var grid = new Grid();
            for (var column = 0; column < FlowColumnCount; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            if (row == null || FlowColumnTemplate == null)
            {
                return grid;
            }
            for (var column = 0; column < row.Count; column++)
            {
                var item = row[column];
                var view = (View)FlowColumnTemplate.CreateContent();
                view.BindingContext = item;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => OnItemTapped(item);
                view.GestureRecognizers.Add(tap);
                grid.Children.Add(view, column, 0);
            }
            return grid;
        }

        /// <summary>
        /// Tapping a cell only runs FlowItemTappedCommand, and only when CanExecute allows it. This
        /// stub has no FlowItemTapped event, which DLToolkit's control also raises.
        /// </summary>
        private void OnItemTapped(object item)
        {
            var command = FlowItemTappedCommand;
            if (command != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }
    }
}
