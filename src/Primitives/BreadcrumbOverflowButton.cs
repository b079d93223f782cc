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
	/// Represents a <see cref="BreadcrumbButtonBase"/> for a <see cref="BreadcrumbItem"/> that provides navigation to hidden <see cref="BreadcrumbItem"/> instances.
	/// </summary>
	public class BreadcrumbOverflowButton : BreadcrumbButtonBase
	{
		/// <summary>
		/// Initializes the <see cref="BreadcrumbOverflowButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static BreadcrumbOverflowButton()
		{
			AutomationProperties.NameProperty.OverrideMetadata(typeof(BreadcrumbOverflowButton), new FrameworkPropertyMetadata(Localization.Resolve("BreadcrumbOverflowButton.AutomationProperties.Name")));
		}

		/// <summary>
		/// Generates the context menu.
		/// </summary>
		/// <returns>The <see cref="ContextMenu"/> that is generated.</returns>
		protected override ContextMenu GenerateContextMenu()
		{
			// Generate base menu
			var baseContextMenu = new ContextMenu();

			// Find related Breadcrumb
			var breadcrumb = (Breadcrumb)VisualTreeHelperExtended.GetAncestor(this, typeof(Breadcrumb));
			if (breadcrumb == null)
				return null;

			// Generate menu items that mirror those hidden by the BreadcrumbItemPresenter
			var commonBreadcrumbItem = (IBreadcrumbCommon)breadcrumb;
			var rootContainer = breadcrumb.RootContainer;
			if (rootContainer != null)
			{
				var containerItem = rootContainer;
				while ((containerItem != null) && (containerItem.IsOverflowed))
				{
					var menuItem = BreadcrumbButtonBase.CreateMenuItem(containerItem.Data, commonBreadcrumbItem, false, containerItem, null);
					baseContextMenu.Items.Insert(0, menuItem);

					commonBreadcrumbItem = containerItem;
					containerItem = containerItem.ExpandedContainer;
				}
			}

			if (rootContainer != null)
			{
				// If there were items in the base menu, add a separator
				if ((baseContextMenu.Items.Count > 0) && (rootContainer.Items.Count > 0))
					baseContextMenu.Items.Add(new Separator());

				#region Generate menu

				var expandedItem = rootContainer.ExpandedItem;
				for (int i = 0; i < rootContainer.Items.Count; i++)
				{
					var menuItem = BreadcrumbButtonBase.CreateMenuItem(rootContainer.Items[i], rootContainer, object.ReferenceEquals(expandedItem, rootContainer.Items[i]), rootContainer, rootContainer.Items[i]);
					baseContextMenu.Items.Add(menuItem);
				}

				#endregion
			}

			var args = new ContextMenuItemRoutedEventArgs(baseContextMenu, Breadcrumb.OverflowButtonClickEvent, breadcrumb);
			breadcrumb.OnOverflowButtonClick(args);
			return args.Item;
		}
	}
}
