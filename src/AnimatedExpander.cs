using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Navigation {
	/// <summary>
	/// Represents an <see cref="Expander"/> whose content is animated when it expands and collapses.
	/// </summary>
	public class AnimatedExpander : Expander {
		/// <summary>
		/// Initializes the <see cref="AnimatedExpander"/> class.
		/// </summary>
		static AnimatedExpander() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(AnimatedExpander), new FrameworkPropertyMetadata(typeof(AnimatedExpander)));
		}
	}
}
