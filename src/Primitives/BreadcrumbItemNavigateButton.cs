using QuaneniaSoftware.Windows.Controls.Navigation.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Navigation.Themes;
using QuaneniaSoftware.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents a <see cref="BreadcrumbButtonBase"/> for a <see cref="BreadcrumbItem"/> that provides navigation to subsequent <see cref="BreadcrumbItem"/> instances.
	/// </summary>
	public class BreadcrumbItemNavigateButton : BreadcrumbButtonBase
	{
		/// <summary>
		/// Initializes the <see cref="BreadcrumbItemNavigateButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static BreadcrumbItemNavigateButton()
		{
			AutomationProperties.NameProperty.OverrideMetadata(typeof(BreadcrumbItemNavigateButton), new FrameworkPropertyMetadata(Localization.Resolve("BreadcrumbItemNavigateButton.AutomationProperties.Name")));
		}

		/// <summary>
		/// Generates the context menu.
		/// </summary>
		/// <returns>The <see cref="ContextMenu"/> that is generated.</returns>
		protected override ContextMenu GenerateContextMenu()
		{
			// Find related BreadcrumbItem
			var breadcrumbItem = (BreadcrumbItem)VisualTreeHelperExtended.GetAncestor(this, typeof(BreadcrumbItem));
			if (breadcrumbItem == null)
				return null;

			// Generate base menu
			var baseContextMenu = new ContextMenu();

			// Navigate downward through the overflowed expanded containers, generating menu items
			var containerItem = breadcrumbItem;
			while ((containerItem != null) && (containerItem.ExpandedContainer != null) && (containerItem.ExpandedContainer.IsOverflowed))
			{
				var menuItem = BreadcrumbButtonBase.CreateMenuItem(containerItem.ExpandedItem, containerItem, false, containerItem, containerItem.ExpandedItem);
				baseContextMenu.Items.Add(menuItem);

				containerItem = containerItem.ExpandedContainer;
			}

			// If there were items in the base menu, add a separator
			if ((baseContextMenu.Items.Count > 0) && (breadcrumbItem.Items.Count > 0))
				baseContextMenu.Items.Add(new Separator());

			if (breadcrumbItem.IsMinimized)
			{
				// Add a menu item for the minimized item itself
				var parentCommon = (IBreadcrumbCommon)breadcrumbItem.ParentBreadcrumbItem;
				if (parentCommon == null)
					parentCommon = breadcrumbItem.ParentBreadcrumb;

				var menuItem = BreadcrumbButtonBase.CreateMenuItem(breadcrumbItem.Data, parentCommon, false, breadcrumbItem, null);
				baseContextMenu.Items.Add(menuItem);

				if (breadcrumbItem.Items.Count > 0)
					baseContextMenu.Items.Add(new Separator());
			}

			#region Generate menu

			var expandedItem = breadcrumbItem.ExpandedItem;
			for (var i = 0; i < breadcrumbItem.Items.Count; i++)
			{
				var menuItem = BreadcrumbButtonBase.CreateMenuItem(breadcrumbItem.Items[i], breadcrumbItem, object.ReferenceEquals(expandedItem, breadcrumbItem.Items[i]), breadcrumbItem, breadcrumbItem.Items[i]);
				baseContextMenu.Items.Add(menuItem);
			}

			#endregion

			var args = new ContextMenuItemRoutedEventArgs(baseContextMenu, BreadcrumbItem.NavigateButtonClickEvent, breadcrumbItem);
			breadcrumbItem.OnNavigateButtonClick(args);
			return args.Item;
		}
	}
}
