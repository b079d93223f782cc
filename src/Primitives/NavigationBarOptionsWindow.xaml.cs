using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents the window that lets a user order, show and hide the panes of a <see cref="NavigationBar"/>.
	/// </summary>
	public partial class NavigationBarOptionsWindow : Window
	{
		private ObservableCollection<NavigationBarOptionsWindowItem> items = new ObservableCollection<NavigationBarOptionsWindowItem>();
		private NavigationBar navigationBar;

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationBarOptionsWindow"/> class, listing the panes of the specified bar in their current order.
		/// </summary>
		/// <param name="navigationBar">The <see cref="NavigationBar"/> whose panes are customized.</param>
		public NavigationBarOptionsWindow(NavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;

			InitializeComponent();

			for (int index = 0; index < navigationBar.Items.Count; index++)
			{
				var pane = navigationBar.ItemContainerGenerator.ContainerFromIndex(index) as NavigationPane;
				if (pane != null)
					items.Add(new NavigationBarOptionsWindowItem() { Pane = pane, Title = pane.Title, Active = (pane.Visibility == Visibility.Visible) });
			}
			paneList.ItemsSource = items;
		}

		/// <summary>
		/// Moves the chosen pane by the specified offset.
		/// </summary>
		/// <param name="offset">-1 to move it up, 1 to move it down.</param>
		private void MoveSelectedItem(int offset)
		{
			int index = paneList.SelectedIndex;
			int newIndex = index + offset;
			if ((index == -1) || (newIndex < 0) || (newIndex >= items.Count))
				return;
			items.Move(index, newIndex);
			paneList.SelectedIndex = newIndex;
		}

		/// <summary>
		/// Moves the chosen pane down.
		/// </summary>
		private void OnMoveDownClick(object sender, RoutedEventArgs e)
		{
			MoveSelectedItem(1);
		}

		/// <summary>
		/// Moves the chosen pane up.
		/// </summary>
		private void OnMoveUpClick(object sender, RoutedEventArgs e)
		{
			MoveSelectedItem(-1);
		}

		/// <summary>
		/// Applies the order and the visibility of the panes to the bar, keeping its selected pane, and closes the window.
		/// </summary>
		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			var selectedPane = navigationBar.SelectedPane;
			var panes = new List<NavigationPane>();
			foreach (var item in items)
			{
				item.Pane.Visibility = (item.Active ? Visibility.Visible : Visibility.Collapsed);
				panes.Add(item.Pane);
			}

			if (navigationBar.ItemsSource == null)
				navigationBar.Items.Clear();
			navigationBar.ItemsSource = panes;
			if (selectedPane != null)
				navigationBar.SelectedItem = selectedPane;

			DialogResult = true;
		}

		/// <summary>
		/// Restores the default order of the panes, with every pane shown.
		/// </summary>
		private void OnResetClick(object sender, RoutedEventArgs e)
		{
			var sortedItems = items.OrderBy(item => item.Pane.DefaultSortOrder).ToList();
			items.Clear();
			foreach (var item in sortedItems)
			{
				item.Active = true;
				items.Add(item);
			}
		}
	}
}
