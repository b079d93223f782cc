using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Represents a bar of stacked <see cref="System.Windows.Controls.Expander"/>s.
	/// </summary>
	public class ExplorerBar : ExpanderBar {
		/// <summary>
		/// Static constructor
		/// </summary>
		static ExplorerBar() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ExplorerBar), new FrameworkPropertyMetadata(typeof(ExplorerBar)));
		}

		#region Overrides

		/// <summary>
		/// Called to get the container for an item.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride() {
			return new AnimatedExpander();
		}

		/// <summary>
		/// Returns a value indicating whether the specified object is its own container.
		/// </summary>
		/// <returns>True if the item is an AnimatedExpander; otherwise, false.</returns>
		/// <param name="item">Determines whether to check if the specified item is (or is eligible to be) its own container.</param>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			if (item is AnimatedExpander)
				return true;

			return false;
		}

		#endregion
	}
}
