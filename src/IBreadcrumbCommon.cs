using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Provides the styles and templates that a <see cref="Breadcrumb"/> and its <see cref="BreadcrumbItem"/>s hand to their children and menus.
	/// </summary>
	public interface IBreadcrumbCommon {
		/// <summary>
		/// Gets or sets the <see cref="Style"/> that is applied to container elements generated for child items.
		/// </summary>
		Style ItemContainerStyle { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="StyleSelector"/> that will select a style for the generated container elements to use.
		/// </summary>
		StyleSelector ItemContainerStyleSelector { get; set; }

		/// <summary>
		/// Gets or sets the template for children.
		/// </summary>
		DataTemplate ItemTemplate { get; set; }

		/// <summary>
		/// Gets or sets the custom selector for the <see cref="DataTemplate"/> to be applied.
		/// </summary>
		DataTemplateSelector ItemTemplateSelector { get; set; }

		/// <summary>
		/// Gets the <see cref="Style"/> of the menu item of the expanded child.
		/// </summary>
		Style MenuItemContainerExpandedStyle { get; }

		/// <summary>
		/// Gets the <see cref="StyleSelector"/> of the menu item of the expanded child.
		/// </summary>
		StyleSelector MenuItemContainerExpandedStyleSelector { get; }

		/// <summary>
		/// Gets the <see cref="Style"/> of the menu items.
		/// </summary>
		Style MenuItemContainerStyle { get; }

		/// <summary>
		/// Gets the <see cref="StyleSelector"/> of the menu items.
		/// </summary>
		StyleSelector MenuItemContainerStyleSelector { get; }

		/// <summary>
		/// Gets the <see cref="DataTemplate"/> of the menu item of the expanded child.
		/// </summary>
		DataTemplate MenuItemExpandedTemplate { get; }

		/// <summary>
		/// Gets the <see cref="DataTemplateSelector"/> of the menu item of the expanded child.
		/// </summary>
		DataTemplateSelector MenuItemExpandedTemplateSelector { get; }

		/// <summary>
		/// Gets the <see cref="DataTemplate"/> of the menu items.
		/// </summary>
		DataTemplate MenuItemTemplate { get; }

		/// <summary>
		/// Gets the <see cref="DataTemplateSelector"/> of the menu items.
		/// </summary>
		DataTemplateSelector MenuItemTemplateSelector { get; }
	}
}
