using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Navigation.Primitives
{
	/// <summary>
	/// Represents the presenter of the root <see cref="BreadcrumbItem"/> of a <see cref="Breadcrumb"/>, which fits the trail into the width it gets.
	/// </summary>
	public class BreadcrumbItemPresenter : ContentPresenter
	{
		/// <summary>
		/// Measures the trail, overflowing the tail items last first, then the items before the selected one root first,
		/// then minimizing the selected item, until the trail fits the constraint.
		/// </summary>
		/// <param name="constraint">The size that the trail can use.</param>
		/// <returns>The size that the trail needs.</returns>
		protected override Size MeasureOverride(Size constraint)
		{
			var root = this.Content as BreadcrumbItem;
			if (root == null)
				return base.MeasureOverride(constraint);

			root.ResetLayoutState();

			var trail = new List<BreadcrumbItem>();
			int selectedIndex = 0;
			for (var item = root; item != null; item = item.ExpandedContainer)
			{
				if (item.IsSelected)
					selectedIndex = trail.Count;
				trail.Add(item);
			}

			// Overflow the tail items, last first
			for (int index = trail.Count - 1; (index > selectedIndex) && (!this.Fits(root, constraint)); index--)
				trail[index].IsOverflowed = true;

			// Overflow the items before the selected one, root first
			for (int index = 0; (index < selectedIndex) && (!this.Fits(root, constraint)); index++)
				trail[index].IsOverflowed = true;

			// Minimize the selected item, which then trims itself to the constraint
			if (!this.Fits(root, constraint))
				trail[selectedIndex].IsMinimized = true;

			InvalidateMeasureDeep(root);
			return base.MeasureOverride(constraint);
		}

		/// <summary>
		/// Determines whether the trail, in its current layout state, fits the width of the constraint.
		/// </summary>
		/// <param name="root">The root <see cref="BreadcrumbItem"/>.</param>
		/// <param name="constraint">The size that the trail can use.</param>
		/// <returns><c>true</c> if the trail fits; otherwise, <c>false</c>.</returns>
		private bool Fits(BreadcrumbItem root, Size constraint)
		{
			InvalidateMeasureDeep(root);
			return base.MeasureOverride(new Size(double.PositiveInfinity, constraint.Height)).Width <= constraint.Width;
		}

		/// <summary>
		/// Invalidates the measure of the specified element and of all its visual descendants.
		/// </summary>
		/// <param name="element">The element.</param>
		private static void InvalidateMeasureDeep(DependencyObject element)
		{
			var uiElement = element as UIElement;
			if (uiElement != null)
				uiElement.InvalidateMeasure();

			int childrenCount = VisualTreeHelper.GetChildrenCount(element);
			for (int index = 0; index < childrenCount; index++)
				InvalidateMeasureDeep(VisualTreeHelper.GetChild(element, index));
		}
	}
}
