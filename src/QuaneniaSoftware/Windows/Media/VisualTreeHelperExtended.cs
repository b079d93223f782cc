using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace QuaneniaSoftware.Windows.Media {
	/// <summary>
	/// Provides methods that search the ancestors and descendants of an element.
	/// </summary>
	public static class VisualTreeHelperExtended {

		/// <summary>
		/// Gets the first ancestor of the specified object that is an instance of the specified type.
		/// </summary>
		/// <param name="obj">The object whose ancestors are searched.</param>
		/// <param name="type">The type of the ancestor.</param>
		/// <returns>The ancestor, or <see langword="null"/> if none is found.</returns>
		/// <remarks>The visual parent is followed, and the logical parent where there is no visual one.</remarks>
		public static DependencyObject GetAncestor(DependencyObject obj, Type type) {
			if (obj == null)
				return null;

			DependencyObject parent = GetParent(obj);
			while ((parent != null) && (!type.IsInstanceOfType(parent)))
				parent = GetParent(parent);
			return parent;
		}

		/// <summary>
		/// Gets the first visual descendant of the specified object that is an instance of the specified type.
		/// </summary>
		/// <param name="obj">The object whose descendants are searched.</param>
		/// <param name="type">The type of the descendant.</param>
		/// <returns>The descendant, or <see langword="null"/> if none is found.</returns>
		public static DependencyObject GetFirstDescendant(DependencyObject obj, Type type) {
			if (!(obj is Visual) && !(obj is Visual3D))
				return null;

			int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
			for (int index = 0; index < childrenCount; index++) {
				DependencyObject child = VisualTreeHelper.GetChild(obj, index);
				if (type.IsInstanceOfType(child))
					return child;
				DependencyObject descendant = GetFirstDescendant(child, type);
				if (descendant != null)
					return descendant;
			}
			return null;
		}

		/// <summary>
		/// Gets the visual parent of the specified object, or its logical parent where there is no visual one.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The parent, or <see langword="null"/>.</returns>
		private static DependencyObject GetParent(DependencyObject obj) {
			DependencyObject parent = null;
			if ((obj is Visual) || (obj is Visual3D))
				parent = VisualTreeHelper.GetParent(obj);
			if (parent == null)
				parent = LogicalTreeHelper.GetParent(obj);
			return parent;
		}
	}
}
